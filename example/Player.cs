// The frame loop as the host drives it: one frame of simulated time per Step, waits that give background work
// (save threads, HTTP) real time too, and the one finger that press/drag/release hold on the screen.
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Example
{
    public static class Player
    {
        public static float FrameLength = 0.02f;

        /// <summary>While waiting, real time runs at least this share of the simulated time (0.02 s frame: 5 ms), up to
        /// MaxRealWait in all: enough for the background work of a long wait's start.</summary>
        const double RealTimeShare = 0.25, MaxRealWait = 2;

        /// <summary>Simulated time after each command, a player's pause between two actions (at least one frame):
        /// long enough for a scene that a tap asks for to be built before the next command.</summary>
        const float Pause = 0.1f;

        static Touch? finger;

        public static void AfterCommand()
        {
            int frames = Math.Max(1, (int)Math.Round(Pause / FrameLength));
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            EngineHost.Step(FrameLength);
            // A finger that went down or moved is still the frame after; one that went up is gone.
            if (finger is Touch t)
            {
                finger = t.phase == TouchPhase.Ended ? null : new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
                EngineHost.SetTouches(finger is Touch f ? new[] { f } : new Touch[0]);
            }
        }

        public static void Wait(float seconds)
        {
            var clock = Stopwatch.StartNew();
            int frames = Math.Max(1, (int)Math.Ceiling(Math.Round(seconds / FrameLength, 3)));
            for (int i = 1; i <= frames; i++)
            {
                Step();
                var behind = TimeSpan.FromSeconds(Math.Min(i * FrameLength * RealTimeShare, MaxRealWait)) - clock.Elapsed;
                if (behind > TimeSpan.Zero) Thread.Sleep(behind);
            }
        }

        public static void FingerDown(Vector2 at) => SetFinger(at, TouchPhase.Began);
        public static void FingerMove(Vector2 to) { if (finger != null) SetFinger(to, TouchPhase.Moved); }
        public static void FingerUp() { if (finger is Touch t) SetFinger(t.position, TouchPhase.Ended); }

        static void SetFinger(Vector2 at, TouchPhase phase)
        {
            finger = new Touch { fingerId = 0, position = at, phase = phase };
            EngineHost.SetTouches(finger.Value);
        }
    }
}
