/*
 * Defines the timer nodes that TimeMgr links into one chain per TimeState through Next. A node
 * holds its callback and state. TimeEvent adds an interval, the time it last fired, a loop limit
 * and a running step count used by the Index mode.
 */
using System;
using UnityEngine;

namespace Utils.Time
{
    // ReSharper disable once CheckNamespace

    
    class TimeEventBase
    {
        internal readonly TimeState Type;
        internal readonly CallBackIntFloat Back;
        internal TimeEventBase Next;
     
        internal TimeEventBase(CallBackIntFloat callback, TimeState type =  TimeState.InterTimer )
        {
            Back = callback;
            Type = type;
        }
    }

    class TimeEvent : TimeEventBase
    {
        internal float LastTime;
        internal int Interval;
        private int oldInterval;
        private int loop;
        private int curLoop;

        //收集的是 index  和  每帧的时间
        internal int SumIndex;
        internal TimeEvent(CallBackIntFloat callback,TimeState type, int inter = 0,int loop = -1, int mid =0) : base(callback, type)
        {
            Interval = inter;
            this.oldInterval = Interval;
            this.loop = loop;
            LastTime = TimeMgr.Instance.currentTime;
            this.SumIndex = mid;
        }

        /// <summary>
        /// Pushing Interval to int.MaxValue keeps the elapsed time from ever reaching it. Recovery
        /// restores the saved interval and restarts timing from now.
        /// </summary>
        internal void Stop() {
            Interval = int.MaxValue;
        }

        internal void Recovery() {
            Interval = oldInterval;
            LastTime = TimeMgr.Instance.currentTime;
        }

        internal void Resetting(int lastTime) {
            Interval = lastTime;
            oldInterval = lastTime;
            LastTime = TimeMgr.Instance.currentTime;
        }

        /// <summary>
        /// With loop and curLoop both 0, CanRun returns false at the next due time, which makes
        /// TimeMgr unlink the node.
        /// </summary>
        internal void Destroy() {
            this.loop = 0;
            this.curLoop = 0;
        }

        /// <summary>
        /// A loop of -1 means unlimited. Otherwise curLoop counts firings, so a loop of 3 allows
        /// three calls.
        /// </summary>
        internal bool CanRun() {
            if (loop == -1)
            {
                 
                return true;
            }

            return curLoop++ < loop;
        } 

        internal float GetUptime(float curTime)
        {
            return curTime - LastTime;
        }
    }
}
