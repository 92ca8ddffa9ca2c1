// The host's part: sets the API address from SPAJ_API_URL and launches MainActivity on the
// stand-in device, which reads its commands from standard input.
using System;
using Android.StandIn;
using SPAJMobile;
using SPAJMobile.Droid;

string url = Environment.GetEnvironmentVariable("SPAJ_API_URL");
if (!string.IsNullOrEmpty(url))
{
    App.ApiUrl = url.TrimEnd('/');
}

using var device = Device.Launch(typeof(MainActivity));
device.Serve(Console.In, Console.Out);
