using System.Diagnostics;
using System.IO;
using Xunit;

// The banner code keeps its scale in statics for the life of the process, as on a device, so
// each start runs the example host in a process of its own.
public class AdBannerTests
{
    static string[] Start(int width, int height)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", $"AdBannerHost.dll {width} {height}") { RedirectStandardOutput = true };
        using Process host = Process.Start(info);
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        Assert.Equal(0, host.ExitCode);
        return output.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void BannersFitTheDeviceAndArePlacedTopLeftAndBottomRight()
    {
        string[] lines = Start(1280, 720);

        Assert.Equal("top: x 0 y 0 scale 1 1 visible True", lines[0]);
        Assert.Equal("bottom: x 552 y 630 scale 1 1 visible True", lines[1]);
    }

    [Fact]
    public void BannersShrinkOnASmallDeviceAndTheBottomOneKeepsToTheBottomRightCorner()
    {
        string[] lines = Start(480, 320);

        // 480 of the banner's 728 pixels fit across; its 90 pixels fit in height. A view scales
        // about its centre, so both shrunk banners sit 124 pixels left of where they show.
        Assert.Equal("top: x -124 y 0 scale 0.659 1 visible True", lines[0]);
        Assert.Equal("bottom: x -124 y 230 scale 0.659 1 visible True", lines[1]);
    }

    [Fact]
    public void AnOpenedBannerStaysHiddenUntilRestart()
    {
        string[] lines = Start(1280, 720);

        Assert.Equal("top: x 0 y 0 scale 1 1 visible False", lines[3]);
        Assert.Equal("bottom: x 552 y 630 scale 1 1 visible True", lines[4]);
    }
}
