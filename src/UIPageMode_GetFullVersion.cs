/*
 * Shared base for the full-version prompt modes: the page counts as inactive whenever
 * UITasks.GetFullVersion is false.
 */
using System;

[Serializable]
    public class UIPageMode_GetFullVersion : UIPageMode
    {
        public virtual bool ShouldBeInactive()
        {
            return !UITasks.GetFullVersion;
        }
    }
