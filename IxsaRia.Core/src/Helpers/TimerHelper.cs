/*
 * Runs periodic background work. StartTvGuideTimer passes the hourly interval to StartTimer, which
 * creates a Timer, stores it in a static field and records its TimerType in a shared list. The
 * Timer waits its due time, then loops, launching the callback on the thread pool and waiting one
 * period until Dispose cancels it. Each TV guide tick calls TvGuideService.Instance.Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxsaRia.Core.Models;
using IxsaRia.Core.Services;

namespace IxsaRia.Core.Helpers
{
    public enum TimerType
    {
        TvGuide
    }

    internal delegate void TimerCallback(object state);

    /// <summary>
    /// https://mono.github.io/monodevelop/api/src-MonoDevelop.Projects.Extensions.Templates-MonoDevelop.Projects.Extensions.Templates/Timer.cs.html
    /// </summary>
    internal sealed class Timer : CancellationTokenSource, IDisposable
    {
        public Timer(TimerCallback callback, object state, int dueTime, int period)
        {
            // If Dispose cancels the token before the due time, the delay is cancelled and the
            // OnlyOnRanToCompletion continuation never runs, so no tick fires.
            Task.Delay(dueTime, Token)
                .ContinueWith(async (t, s) =>
                {
                    var tuple = (Tuple<TimerCallback, object>) s;

                    while (true)
                    {
                        if (IsCancellationRequested)
                            break;

                        // Not awaited, so a slow callback does not push back the next tick and
                        // ticks can overlap.
                        Task.Run(() => tuple.Item1(tuple.Item2));
                        // This delay ignores the token, so after Dispose the loop stops at its
                        // next check, up to one period later.
                        await Task.Delay(period);
                    }
                },
                    Tuple.Create(callback, state),
                    CancellationToken.None,
                    TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default);
        }

        public void Dispose()
        {
            Cancel();
        }
    }

    public static class TimersHelper
    {
        static readonly List<TimerType> _activeTimers = new List<TimerType>();
        private static Timer _tvGuideTimer;

        public static bool HasActiveTimers
        {
            get { return _activeTimers != null && _activeTimers.Count > 0; }
        }

        public static void StartTvGuideTimer()
        {
            StartTimer(
                ref _tvGuideTimer,
                CommonConstants.Timers.TVGUIDE_TIMER_TICK_SECONDS,
                OnTvGuideTimerTick,
                TimerType.TvGuide);
        }

        public static void OnTvGuideTimerTick(object status)
        {
            TvGuideService.Instance.Update();
        }

        internal static void StartTimer(ref Timer timer, int tickSeconds, TimerCallback onTimerTick,
            TimerType timerType)
        {
            // A second call finds the field set and starts no second timer.
            if (timer != null)
                return;

            // Due time 0 makes the first update run at once.
            timer = new Timer(onTimerTick, null, 0, (int) TimeSpan.FromSeconds(tickSeconds).TotalMilliseconds);

            if (_activeTimers.Contains(timerType))
                return;

            _activeTimers.Add(timerType);
        }
    }
}
