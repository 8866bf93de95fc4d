/*
 * Keeps a resurrection deadline for each dead pet, in one list for each of three save slots, with
 * CurrentSlot choosing the list. Awake loads the saved lists and then polls every second on the
 * main thread, unaffected by time scale. Each poll resurrects every pet whose deadline has passed
 * and drops its timer. While enabled, the component adds a timer on each pet death event. On pause
 * or quit it hands the lists back to ParseObjects. Every time comes from MyNetworkTime in UTC.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UnityEngine.Events;

namespace Survival.Interface.Game.Pet
{
    public class PetTimerChecker : MonoBehaviour
    {
        public PetResurrectionTimersCollection Timers;
        /// <summary>
        /// The one-second subscription. It is disposed in OnDestroy so polling stops with the
        /// component.
        /// </summary>
        private IDisposable _checkTimers;

        private void LoarTimers()
        {
            Timers = ParseObjects.instance.TimerResPetCollection;

            if (Timers == null)
            {
                Timers = new PetResurrectionTimersCollection();
            }

            // A missing or empty save gets three empty lists, so indexing by a slot from 0 to 2
            // always finds a list.
            if (Timers.Timers == null)
            {
                Timers.Timers = new List<PetRessurectionTimer>[3];
                for (int i = 0; i < 3; i++)
                {
                    Timers.Timers[i] = new List<PetRessurectionTimer>();
                }
            }
        }

        /// <summary>
        /// A null template adds nothing and returns null.
        /// </summary>
        public PetRessurectionTimer AddTimer(NPCTemplate template)
        {
            if (template == null)
            {
                return null;
            }

            var currTime = MyNetworkTime.Instance.GetTimeUTC();

            var newTimer = new PetRessurectionTimer()
            {
                EndTime = currTime.AddSeconds(template.tame.ResTime),
                DinoName = template.name
            };

            PetRessurectionTimer timer = Timers.Timers[SaveController.CurrentSlot].Find(x => x.DinoName == newTimer.DinoName);

            // Only one timer per pet name. If one already exists, it keeps its earlier deadline
            // and the list is unchanged.
            if (timer == null)
            {
                Timers.Timers[SaveController.CurrentSlot].Add(newTimer);
            }

            return newTimer;
        }

        public void AddTimer(EventTamePetDie arg)
        {
            AddTimer(arg.Template);
        }
        
        private void CheckTimers()
        {
            // Slots outside 0–2 have no list, so the check is skipped.
            if (SaveController.CurrentSlot < 0 || SaveController.CurrentSlot > 2)
            {
                return;
            }

            var currtime = MyNetworkTime.Instance.GetTimeUTC();

            List<PetRessurectionTimer> expired = new List<PetRessurectionTimer>();

            foreach (var timer in Timers.Timers[SaveController.CurrentSlot])
            {
                // A timer is due only once the current time is strictly past its end.
                if (currtime > timer.EndTime)
                {
                    MyPlayer.instance.petCollection.Resurrect(ParseObjects.instance.npcs.GetTemplateByName(timer.DinoName));

                    expired.Add(timer);
                }
            }

            // Expired timers are removed after the loop, because removing from a list while a
            // foreach walks it throws InvalidOperationException.
            foreach (var timer in expired)
            {
                Timers.Timers[SaveController.CurrentSlot].Remove(timer);
            }
        }

        public TimeSpan LeftTime(NPCTemplate template)
        {
            PetRessurectionTimer timer = Timers.Timers[SaveController.CurrentSlot].Find(x => x.DinoName == template.name);

            // Asking for the time left starts a countdown for a pet that has none. The result
            // turns negative once the deadline has passed.
            if (timer == null)
            {
                timer = AddTimer(template);
            }

            var currtime = MyNetworkTime.Instance.GetTimeUTC();

            return timer.EndTime - currtime;
        }

        /// <summary>
        /// Matches by pet name and does nothing when no timer exists.
        /// </summary>
        public void DeleteTimer(string timername)
        {
            PetRessurectionTimer timer =
                Timers.Timers[SaveController.CurrentSlot].Find(x => x.DinoName == timername);

            if (timer != null)
            {
                Timers.Timers[SaveController.CurrentSlot].Remove(timer);
            }
        }

        public void Awake()
        {
            LoarTimers();
            // Timers are loaded before polling starts, so CheckTimers always has lists to read.
            _checkTimers = Observable.Interval(TimeSpan.FromSeconds(1), Scheduler.MainThreadIgnoreTimeScale)
                .Subscribe(x => { CheckTimers();});
        }

        private void OnEnable()
        {
            Events.instance.AddListener<EventTamePetDie>(AddTimer);
        }

        private void OnDisable()
        {
            Events.instance.RemoveListener<EventTamePetDie>(AddTimer);
        }

        private void OnDestroy()
        {
            _checkTimers.Dispose();
        }

        private void Save()
        {
            // Stores the live collection back into ParseObjects, from where LoarTimers reads it.
            ParseObjects.instance.TimerResPetCollection = Timers;
        }

        private void OnApplicationPause(bool pause)
        {
            Save();
        }

        private void OnApplicationQuit()
        {
            Save();
        }
    }
}
