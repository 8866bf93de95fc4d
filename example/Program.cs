// The host: plays the Unity player on the stand-in engine. Loads the first scene, steps the frame loop, reads one
// command a line from standard input (or, for a test in its own process, from the reader it gives Run) (see Commands.cs; blank lines and lines starting with # are skipped), steps a
// player's pause after each (Player.AfterCommand), quits at `quit` or at the end of the input (OnApplicationQuit).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    public static class Program
    {
        const string Usage = "usage: example [--data DIR] [--market google|ios] [--frame SECONDS] [--no-banner-server]";

        public static int Main(string[] args) => Run(args, Console.In, Console.IsInputRedirected);

        /// <summary>Plays with the given arguments on input; piped input is echoed.</summary>
        public static int Run(string[] args, TextReader input, bool piped)
        {
            string data = Path.Combine(AppContext.BaseDirectory, "data"), market = "google";
            float frame = 0.02f;
            bool bannerServer = true;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--data" when value != null: data = value; i++; break;
                    case "--market" when value == "google" || value == "ios": market = value; i++; break;
                    case "--no-banner-server": bannerServer = false; break;
                    case "--frame" when float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out frame) && frame > 0: i++; break;
                    default: Console.Error.WriteLine(Usage); return 2;
                }
            }

            EngineHost.SetDataPath(data);   // before any game type is touched
            BuildSettings.Market = market == "ios" ? TargetMarket.IOS : TargetMarket.GOOGLE;
            Console.WriteLine("example: market " + market + (BuildSettings.isDebug ? ", debug build" : ", release build"));
            Console.WriteLine("example: data " + Path.GetFullPath(data) + ", frame " + frame.ToString(CultureInfo.InvariantCulture) + " s");

            // The banner ad server's stand-in, reached under its public name (stopped at once: a server not there).
            EngineHost.MapHost(BannerServer.Host, BannerServer.Start());
            if (!bannerServer) BannerServer.Stop();
            Scenes.RegisterAll();
            Player.FrameLength = frame;
            SceneManager.LoadScene("Logo");
            Player.Step();

            // Piped input is echoed as "> command"; at a terminal the prompt "> " comes before the typed line.
            string line;
            while (Prompt(piped) && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (piped) Console.WriteLine("> " + line);
                if (line == "quit") break;
                try { Commands.Run(line); }
                catch (Exception e) { Debug.LogException(e); }
                Player.AfterCommand();
            }
            EngineHost.Quit();
            BannerServer.Stop();
            return 0;
        }

        static bool Prompt(bool piped)
        {
            if (!piped) Console.Write("> ");
            return true;
        }
    }
}
