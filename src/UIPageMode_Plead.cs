/*
 * Base for the plead page modes; the page counts as inactive whenever UITasks.Plead is false.
 */
using System;

[Serializable]
    public class UIPageMode_Plead : UIPageMode
    {
        public virtual bool ShouldBeInactive()
        {
            return !UITasks.Plead;
        }
    }
