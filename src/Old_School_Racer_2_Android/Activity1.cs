using System.Collections.Generic;
using Android.App;
using Android.Gms.Ads;
using Android.OS;
using Android.Widget;

namespace Old_School_Racer_2_Android
{
    /// <summary>
    /// The activity Android starts. It lays out the game's two banners over a RelativeLayout.
    /// </summary>
    public class Activity1 : Activity
    {
        public static List<MyAdClass> Adverts = new List<MyAdClass>();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The game is laid out for 800x480, so the scale has to be known before the banners
            // convert their positions.
            MyAdClass.CalculateScale(this, 800, 480);

            RelativeLayout layout = new RelativeLayout(this);

            Adverts.Clear();
            Adverts.Add(new MyAdClass(this, AdSize.Leaderboard, 0, 0, "banner-top", true) { Top = true, Left = true, name = "top" });
            Adverts.Add(new MyAdClass(this, AdSize.Leaderboard, 400, 400, "banner-bottom", true) { name = "bottom" });

            foreach (MyAdClass advert in Adverts)
            {
                advert.ad.AdListener = new AdvertHandler(advert) { CanSetScale = true };
                advert.AttachToLayout(ref layout, this);
            }
            SetContentView(layout);

            foreach (MyAdClass advert in Adverts)
            {
                advert.Create();
            }
        }

        /// <summary>
        /// Called by the first banner to load: measures and places each banner that has arrived.
        /// The last one measured leaves its factors for the banners that arrive later.
        /// </summary>
        public static void CalculateAdverScale()
        {
            foreach (MyAdClass advert in Adverts)
            {
                if (advert.ad.Width == 0)
                    continue;

                MyAdClass.CalcluateScale(advert);
                advert.SetScale();
            }
        }
    }
}
