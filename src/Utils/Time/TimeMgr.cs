/*
 * Drives every timer from the frame clock. Each Update converts Time.time to milliseconds, updates
 * millisecond and second timestamps offset from a base value, then walks one chain of TimeEvent
 * nodes per TimeState. Interval timers fire their own callbacks when due, while Float, Share and
 * Index chains use the head's clock and pass every callback the same amount. Awake must run before
 * any timer is added, since it creates the list and the head of the interval chain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Utils.Time
{
    // ReSharper disable once CheckNamespace

    internal class TimeMgr : Singleton<TimeMgr>
    {
        List<TimeEventBase> _mgr;

        private const int Interval = 16;
        private const int Number = 5;
        public float currentTime;
        private int sTimestamp { get; set; }
        private float startTime;
        private float startTimeMs;
        public double msTimestamp;
        public static int MsTime;
        
        private double ms;

        /// <summary>
        /// The null-callback interval node made here becomes the interval chain's head. Update only
        /// visits nodes after the head, so every timer added later is reached.
        /// </summary>
        internal void Awake() {
            this._mgr = new List<TimeEventBase>();

            SetTimesTamp();

            AddInterEvent(null, int.MaxValue, 1);
        }

        internal void SetTimesTamp() {
            SetTimesTamp(0);
        }

        /// <summary>
        /// ts is a base timestamp in milliseconds, and msTimestamp then grows from it by the time
        /// passed since this call.
        /// </summary>
        internal void SetTimesTamp(double ts) {
            ms = Convert.ToInt64(ts);
            startTime =  UnityEngine.Time.time * 1000;
        }
        
        /// <summary>
        /// Appends to the existing chain for that state, or starts a new chain. The new node has
        /// interval 0 and starts timing at the manager's last currentTime.
        /// </summary>
        internal void AddEvent(TimeState inter, CallBackIntFloat callback) {
            int cout = _mgr.Count;
            for (int i = 0; i < cout; i++)
            {
                if (_mgr[i].Type == inter) {
                    TimeEventBase fitEvent = _mgr[i];
                    while (fitEvent.Next!=null)
                    {
                        fitEvent = fitEvent.Next;
                    }
                    fitEvent.Next = new TimeEvent(callback, inter);
                    return;
                }
            }
            _mgr.Add(new TimeEvent(callback, inter));
        }

        /// <summary>
        /// Returns the node so callers can later Stop, Recovery, Resetting or Destroy it.
        /// </summary>
        internal static TimeEvent AddInterEvent(CallBackIntFloat callback, int interTime, int loop = -1) {
            int coun = Instance._mgr.Count;
            for (int i = 0; i < coun; i++)
            {
                TimeEvent interEvent = (TimeEvent)Instance._mgr[i];
                if (interEvent.Type != TimeState.InterTimer) continue;
                while (interEvent.Next != null)
                {
                    interEvent = (TimeEvent)interEvent.Next;
                }
                TimeEvent timeEvent = new TimeEvent(callback, TimeState.InterTimer, interTime, loop);
                interEvent.Next = timeEvent;
                return timeEvent;
            }
            TimeEvent idleNewEvent = new TimeEvent(callback, TimeState.InterTimer, interTime, loop);
            Instance._mgr.Add(idleNewEvent);
            return idleNewEvent;
        }

        /// <summary>
        /// Cursors reused by the chain walks in Update.
        /// </summary>
        TimeEvent PreEvent;
        TimeEventBase Event;
        internal void Update() {

            currentTime =  UnityEngine.Time.time * 1000;
            MsTime = (int) currentTime;

            msTimestamp = currentTime - startTime + ms;
            sTimestamp = (int)(msTimestamp * 0.001);
            
            if(_mgr == null) return;
            int cout = _mgr.Count;
            for (int i = 0; i < cout; i++)
            {
                Event = _mgr[i] as TimeEvent;
                if (Event == null) continue;

                float linerTime = currentTime - ((TimeEvent)Event).LastTime;

                switch (Event.Type)
                {
                    case TimeState.InterTimer:

                        while (Event.Next != null) {
                            PreEvent = Event as TimeEvent;
                            Event = PreEvent.Next;
                            linerTime = currentTime - ((TimeEvent) Event).LastTime;

                            // Firing advances LastTime by exactly one interval rather than to now,
                            // so late frames catch up one firing per frame. Example: interval
                            // 1000, LastTime 0 and now 2500 fire on this frame and the next,
                            // leaving LastTime at 2000.
                            if (linerTime >= ((TimeEvent) Event).Interval)
                            {
                                ((TimeEvent) Event).LastTime += ((TimeEvent) Event).Interval;
                                if (Event.Back!=null) {
                                    if (((TimeEvent)Event).CanRun()) {
                                        Event.Back(0, currentTime);
                                    } else {
                                        // A timer whose loops are used up is unlinked, and the
                                        // cursor steps back to its predecessor so the walk
                                        // continues from there.
                                        PreEvent.Next = Event.Next;
                                        Event = PreEvent;
                                    }
                                }
                            }
                        }
                        break;

                    
                    // Float passes every callback the milliseconds since the previous frame,
                    // measured on the head only.
                    case TimeState.Float:
                        ((TimeEvent) Event).LastTime = currentTime;

                        if (Event.Back != null) {
                            Event.Back(0, linerTime);
                        }
                        while (Event.Next != null) {
                            Event = Event.Next;
                            Event.Back(0, linerTime);
                        }
                        break;

                    case TimeState.Share:
                        // Share counts 16 ms steps. Over 300 steps, the whole gap is passed and
                        // dropped. Over 5 steps, only 80 ms is passed and the rest is carried to
                        // later frames. Otherwise the actual elapsed time is passed. Example: 200
                        // ms gives 12 steps, so 80 is passed and LastTime moves by 80.
                        int index = (int) (linerTime / Interval);
                        
                        if (index > Number * 60)
                        {
                            ((TimeEvent) Event).LastTime = currentTime;
                            if (Event.Back != null) {
                                Event.Back(0, linerTime);

                            }
                            while (Event.Next != null) {
                                Event = Event.Next;
                                Event.Back(0, linerTime);
                            }
                            
                            
                        }
                        else if (index > Number)
                        {
                            int resetTime = Number * Interval;
                            ((TimeEvent) Event).LastTime += resetTime;
                            if (Event.Back != null) {
                                Event.Back(0, resetTime);
                            }
                            while (Event.Next != null) {
                                Event = Event.Next;
                                Event.Back(0, resetTime);
                            }


                        }
                        else
                        {
                            ((TimeEvent) Event).LastTime = currentTime;

                            if (Event.Back != null)
                            {
                                Event.Back(0, linerTime);
                            }

                            while (Event.Next != null)
                            {
                                Event = Event.Next;
                                Event.Back(0, linerTime);
                            }
                        }
                       
                        break;

                    case TimeState.Index:
                        // Index passes only whole 16 ms steps and keeps the remainder. Example: 40
                        // ms gives 2 steps, so 32 is passed as the int argument, SumIndex rises by
                        // 2 and 8 ms is carried over.
                        int alpha = (int) (linerTime / Interval);

                        ((TimeEvent) Event).SumIndex += alpha;
                        int addition = alpha * Interval;
                        ((TimeEvent) Event).LastTime = ((TimeEvent) Event).LastTime + addition;
                        if (Event.Back != null)
                        {
                            Event.Back(addition, 0);
                        }

                        while (Event.Next != null)
                        {
                            if(Event.Next.Back!=null)
                                Event.Next.Back(addition, 0);
                            Event = Event.Next;
                        }

                        break;
                }
            }
 
        }
    }

}
