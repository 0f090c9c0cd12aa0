/*
 * Wraps a Google Mobile Ads AdView so it can be placed at a position given in design coordinates
 * and shrunk to fit the screen. CalculateScale must run first, because the constructor multiplies
 * the position by the static scale factors it sets. A new ad is parked offscreen at a tenth of its
 * size until it has been measured. The load callback in AdvertHandler then leads to CalcluateScale
 * and SetScale, which fit the ad between its position and the screen edge and place it. Opening an
 * ad hides it from then on.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.App;
using Android.Widget;
using Android.Gms.Common;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Old_School_Racer_2_Android
{
    public class MyAdClass
    {
        private static float scaleX=1f;
        private static float scaleY=1f;

        private static float _deviceWidth;
        private static float _deviceHeight;

        public AdView ad;

        public string name;



        private float posx;
        private float posy;

        public bool Top;
        public bool Left;

        static float AdScaleX;
        static float AdScaleY = 0.5f;



        public static float Scale_X
        {
            get
            {
                return scaleX;
            }
        }
        public static float Scale_Y
        {
            get
            {
                return scaleY;
            }
        }

        /// <summary>
        /// Stores the device-to-design ratio for each axis, and the device size, in statics shared
        /// by every ad. A 1600x960 display against an 800x480 design gives 2 on each axis.
        /// </summary>
        public static void CalculateScale(Activity1 activity,float currwidth,float currheight)
        {
            DisplayMetrics metrics = activity.Resources.DisplayMetrics;

            int width =metrics.WidthPixels;
            int height = metrics.HeightPixels;
            scaleX = (width / currwidth);
            scaleY = (height / currheight);


            _deviceWidth = width;
            _deviceHeight = height;
        }

        ViewStates StartUpState;
        bool haveStartedup;


        public MyAdClass(Context con, AdSize size, float x, float y, string adid, bool enabled)
        {
            ad = new AdView(con);
            ad.AdSize = size;
            ad.AdUnitId = adid;

            posx = x * scaleX;
            posy = y * scaleY;


            // Parked offscreen and tiny so nothing shows before SetScale gives the ad its real
            // scale, position and start-up visibility.
            ad.SetX(-1000);
            ad.SetY(-1000);

            ad.ScaleX = 0.1f;
            ad.ScaleY = 0.1f;

            if (enabled)
            {
                StartUpState = ViewStates.Visible;
            }
            else
            {
                StartUpState = ViewStates.Gone;

            }

        }

        public void Create()
        {
            AdRequest.Builder builder = new AdRequest.Builder();



            ad.LoadAd(builder.Build());
        }
        /// <summary>
        /// Works out how much the ad must shrink to fit between its scaled position and the far
        /// device edges, and never enlarges it. The results go into statics shared by all ads. With
        /// a 1280 wide device, posx 1000 and a 468 wide ad, 280 units remain, so AdScaleX is
        /// 280/468, about 0.6.
        /// </summary>
        public static void CalcluateScale(MyAdClass _ad)
        {


            float _width = _deviceWidth - (int)_ad.posx;
            float _height = _deviceHeight - (int)_ad.posy;



            if (_width < _ad.ad.Width)
            {
                AdScaleX = _width / _ad.ad.Width;
            }
            else
            {
                AdScaleX = 1;
            }

            if (_height < _ad.ad.Height)
            {
                AdScaleY = _height / _ad.ad.Height;
            }
            else
            {
                AdScaleY = 1;
            }
        }

       public bool HidetillRestart;

        public void Show()
        {
            if (HidetillRestart)
                return;

            ad.Visibility = ViewStates.Visible;

        }


        bool HaveSetScale = false;
        public void SetScale()
        {
            if (HaveSetScale)
                return;
           

            // A zero width means the view has not been measured yet. The call returns before
            // setting HaveSetScale, so a later call can try again.
            if (ad.Width == 0)
                return;

            if (!haveStartedup)
            {
                haveStartedup = true;
                ad.Visibility = StartUpState;
            }

            HaveSetScale = true;


    
            // Android scales a view about its centre, so the visible edge of the scaled ad moves
            // in by half the lost size. A 320 wide ad at 0.5 loses 160, which gives xoff 80.
            // SetPos subtracts that so the visible edge lands on the intended position.
            xoff = ((ad.Width - (ad.Width * AdScaleX)) * 0.5f);
            yoff = ((ad.Height - (ad.Height * AdScaleY)) * 0.5f);

            ad.ScaleX = AdScaleX;
            ad.ScaleY = AdScaleY;

  

            SetPos();

        }
        public void SetPos()
        {



            if (Left)
            {
                ad.SetX(posx - xoff);
            }
            else
            {
                // The right and bottom placements sit flush with the device edge, using the scaled
                // size and the same centre offset.
                ad.SetX(_deviceWidth - (ad.Width * AdScaleX) - xoff);
            }
            if (Top)
            {
                ad.SetY(posy - yoff);
            }
            else
            {
                ad.SetY(_deviceHeight - (ad.Height * AdScaleY) - yoff);

            }
        }

        public bool IsVisible()
        {
            if (ad.Visibility == ViewStates.Visible)
                return true;
            return false;
        }
        public void Hide()
        {
            ad.Visibility = ViewStates.Gone;
        }

        public void AttachToLayout(ref RelativeLayout view,Activity activity)
        {
            view.AddView(ad, 0);
        }
        float xoff;float yoff;
    }

    public class AdvertHandler : AdListener
    {

        MyAdClass parent;

        public AdvertHandler(MyAdClass _parent)
        {
            parent = _parent;
        }
        public override void OnAdOpened()
        {
            // The shown code never resets HidetillRestart, so every later Show returns early and
            // an ad the player opened stays hidden for as long as this MyAdClass exists.
            parent.HidetillRestart = true;
            parent.Hide();

            base.OnAdOpened();
        }
       static bool HaveSetScale=false;
        public bool CanSetScale;
        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            // The flag is static, so only the first load across all handlers asks the activity to
            // compute the ad scale, and only if CanSetScale is set. That load does not call
            // SetScale itself; each later load positions its own ad.
            if (!HaveSetScale)
            {
                if (!CanSetScale)
                {
                    return;
                }
                Activity1.CalculateAdverScale();
                HaveSetScale = true;
            }
            else
            {
                parent.SetScale();
            }
                
            
          
        }

    }
}
