// Plays Android's part for the banner code: a device of the given size starts Activity1, then the
// user taps the first banner.
using System;
using Old_School_Racer_2_Android;

class Program
{
    static void Main(string[] args)
    {
        Activity1 activity = new Activity1();
        activity.Resources.DisplayMetrics.WidthPixels = int.Parse(args[0]);
        activity.Resources.DisplayMetrics.HeightPixels = int.Parse(args[1]);
        activity.PerformCreate(null);
        Print();

        Activity1.Adverts[0].ad.PerformClick();
        Activity1.Adverts[0].Show();
        Console.WriteLine("after tapping " + Activity1.Adverts[0].name + " and Show:");
        Print();
    }

    static void Print()
    {
        foreach (MyAdClass advert in Activity1.Adverts)
        {
            Console.WriteLine($"{advert.name}: x {advert.ad.GetX():0.##} y {advert.ad.GetY():0.##} scale {advert.ad.ScaleX:0.###} {advert.ad.ScaleY:0.###} visible {advert.IsVisible()}");
        }
    }
}
