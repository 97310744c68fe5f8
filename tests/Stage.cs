using System;
using System.Collections.Generic;
using Android;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using IxsaRia.Core.Helpers;
using IxsaRia.Core.Services;
using Microsoft.AspNetCore.Builder;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxsaRia.Tests
{
    /// <summary>
    /// The CMS stand-in, started once on a free loopback port, and what the tests do as a user would.
    /// </summary>
    static class Stage
    {
        static readonly WebApplication Cms = StartCms();

        static WebApplication StartCms()
        {
            var cms = CmsStandIn.Build(0);
            cms.StartAsync().Wait();
            return cms;
        }

        /// <summary>The app's CMS host is reached through the stand-in.</summary>
        public static void UseCms() => HttpClient.DefaultProxy = new WebProxy(Cms.Urls.First());

        /// <summary>Nothing listens there, so every call to the CMS fails.</summary>
        public static void CmsUnreachable() => HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");

        /// <summary>Stops the guide timer, so the next start creates one, and empties the guide.</summary>
        public static FieldInfo ResetGuide()
        {
            var timer = typeof(TimersHelper).GetField("_tvGuideTimer", BindingFlags.NonPublic | BindingFlags.Static);
            (timer.GetValue(null) as IDisposable)?.Dispose();
            timer.SetValue(null, null);
            CmsUnreachable();
            TvGuideService.Instance.Update();
            return timer;
        }

        public static void Launch() => StandInDevice.Launch(typeof(Droid.MainActivity).Assembly);

        public static List<string> PrintedSince(int mark)
        {
            lock (StandInDevice.Printed)
            {
                return StandInDevice.Printed.Skip(mark).ToList();
            }
        }

        public static bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        public static T Find<T>(Element root) where T : Element => ((IElementController)root).Descendants().OfType<T>().First();

        public static Page CurrentPage => ((NavigationPage)Xamarin.Forms.Application.Current.MainPage).CurrentPage;

        public static void Tap(View view)
        {
            (view as IButtonController)?.SendClicked();
            foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>())
            {
                recognizer.SendTapped(view);
            }
        }
    }
}
