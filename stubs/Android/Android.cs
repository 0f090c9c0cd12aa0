// Stand-in for the Android OS and Google Mobile Ads: only the members the banner code and its
// activity call. It draws nothing; a view keeps its place, scale, size and visibility.
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Android.Util;
using Android.Views;

// Only imported by the banner code: a namespace is known by the types in it.
namespace Android.Runtime { static class Namespace { } }
namespace Android.Gms.Common { static class Namespace { } }

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }
}

namespace Android.Content
{
    public class Context
    {
        public Resources Resources { get; } = new Resources();
    }
}

namespace Android.App
{
    public class Activity : Android.Content.Context
    {
        public View ContentView { get; private set; }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }

        /// <summary>What the OS calls to start the activity.</summary>
        public void PerformCreate(Android.OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }
    }
}

namespace Android.Views
{
    public enum ViewStates { Visible, Invisible, Gone }

    public class View
    {
        float x, y;

        public View(Android.Content.Context context) { }

        public int Width { get; protected set; }
        public int Height { get; protected set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public ViewStates Visibility { get; set; }

        public void SetX(float value) { x = value; }
        public void SetY(float value) { y = value; }
        public float GetX() { return x; }
        public float GetY() { return y; }
    }
}

namespace Android.Widget
{
    public class RelativeLayout : View
    {
        public List<View> Children { get; } = new List<View>();

        public RelativeLayout(Android.Content.Context context) : base(context) { }

        public void AddView(View child, int index)
        {
            Children.Insert(index, child);
        }
    }
}

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize Leaderboard = new AdSize(728, 90);

        public int Width { get; }
        public int Height { get; }

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public abstract class AdListener
    {
        public virtual void OnAdLoaded() { }
        public virtual void OnAdOpened() { }
    }

    public class AdView : View
    {
        public AdView(Android.Content.Context context) : base(context) { }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        /// <summary>The banner arrives at once, in device pixels (density 1), with no network.</summary>
        public void LoadAd(AdRequest request)
        {
            Width = AdSize.Width;
            Height = AdSize.Height;
            AdListener?.OnAdLoaded();
        }

        /// <summary>The user taps the banner, which opens the ad.</summary>
        public void PerformClick()
        {
            AdListener?.OnAdOpened();
        }
    }
}
