// The host's part, the phone's launcher on the Android stand-in: starts the app's MainLauncher
// activity; given a message, then delivers it as a push, shows the notification and taps it.
// It stays up until Enter or the end of input, so the app's background work can finish.
using System;
using Android;

StandInDevice.Launch(typeof(IxsaRia.Droid.MainActivity).Assembly);
if (args.Length > 0)
{
    StandInDevice.Push(args[0]);
    StandInDevice.TapNotification(0);
}
Console.ReadLine();
