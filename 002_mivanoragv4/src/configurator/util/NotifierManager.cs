using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace mivanor.agv4.configurator.util
{
    /// <summary>
    /// Process-wide change notices between pages. A page that changed something calls
    /// notifyAttributeChanges(itself, the changed object, what kind of object, what changed,
    /// detail); every listener gets the same five values and skips what is not its concern
    /// (usually notices whose source is itself). p2 takes an EVENT_P1_* value and p3 an
    /// EVENT_P2_* value; p4 is a detail such as an instance number or a short address.
    /// </summary>
    public static class NotifierManager
    {
        public delegate void SimpleParameterHandler(object source, object p1, int p2, int p3, int p4);

        #region event codes: kind of object (p2)
        public const int EVENT_P1_LOCAL_ATTRIBUTES = 1;
        public const int EVENT_P1_DALI_GEAR_CHANGED = 2;
        public const int EVENT_P1_DALI_INPUT_CHANGED = 3;
        public const int EVENT_P1_DALI_INPUT_INSTANCE_CHANGED = 4;
        #endregion

        #region event codes: what changed (p3)
        public const int EVENT_P2_GATEWAY_CONNECTION_CHANGED = 101;
        public const int EVENT_P2_GATEWAY_STATE_CHANGED = 102;
        public const int EVENT_P2_GATEWAY_CHANNELS_CHANGED = 103;
        public const int EVENT_P2_DALI_GEAR_ALL_STATUS_CHANGED = 201;
        public const int EVENT_P2_DALI_INPUT_ALL_STATUS_CHANGED = 301;
        public const int EVENT_P2_DALI_INPUT_ONE_STATUS_CHANGED = 302;
        public const int EVENT_P2_DALI_INPUT_NAME_CHANGED = 303;
        public const int EVENT_P2_DALI_INPUT_MULTIDATA_CHANGED = 304;
        public const int EVENT_P2_DALI_INPUT_INSTANCE_ATTRIBUTES_CHANGED = 401;
        public const int EVENT_P2_DALI_INPUT_INSTANCE_NAME_CHANGED = 402;
        #endregion

        /// <summary>
        /// Listeners by group; groups are called in ascending order, and the listeners of a group
        /// in the order they were added.
        /// </summary>
        private static readonly SortedDictionary<int, List<SimpleParameterHandler>> listeners =
            new SortedDictionary<int, List<SimpleParameterHandler>>();

        /// <summary>
        /// Adds handler to group (callers use 0). A handler already in that group is not added
        /// twice.
        /// </summary>
        public static void addListener(SimpleParameterHandler handler, int group)
        {
            if (handler == null) return;
            lock (listeners)
            {
                List<SimpleParameterHandler> list;
                if (!listeners.TryGetValue(group, out list))
                {
                    list = new List<SimpleParameterHandler>();
                    listeners[group] = list;
                }
                if (!list.Contains(handler)) list.Add(handler);
            }
        }

        /// <summary>
        /// Removes handler from group. A new delegate for the same method and object matches, so
        /// callers need not keep the one they added.
        /// </summary>
        public static void removeListener(SimpleParameterHandler handler, int group)
        {
            if (handler == null) return;
            lock (listeners)
            {
                List<SimpleParameterHandler> list;
                if (listeners.TryGetValue(group, out list))
                {
                    list.Remove(handler);
                    if (list.Count == 0) listeners.Remove(group);
                }
            }
        }

        /// <summary>
        /// Calls every listener on the calling thread with the five values. Listeners added or
        /// removed meanwhile take effect from the next notice. A listener that throws is logged and
        /// does not keep the others from being called.
        /// </summary>
        public static void notifyAttributeChanges(object source, object p1, int p2, int p3, int p4)
        {
            List<SimpleParameterHandler> calls = new List<SimpleParameterHandler>();
            lock (listeners)
            {
                foreach (List<SimpleParameterHandler> list in listeners.Values)
                    calls.AddRange(list);
            }
            foreach (SimpleParameterHandler h in calls)
            {
                try
                {
                    h(source, p1, p2, p3, p4);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("NotifierManager: listener failed: " + ex);
                }
            }
        }
    }
}
