/*
 * Event data for TeachActionEvent handlers that pairs a TeachCourse with whether it is being
 * opened, created or closed. Both values are fixed at construction and exposed read-only.
 */
#region

using System;
using Prirelin.EldaRo.DBService;

#endregion

namespace Prirelin.EldaRo.Course
{
    public delegate void TeachActionEvent(Object sender, TeachActionArgs e);

    public class TeachActionArgs : EventArgs
    {
        #region ActionType enum

        public enum ActionType
        {
            OPEN,
            NEW,
            CLOSE
        }

        #endregion

        /// <summary>
        /// Stored as passed, with no null check, so a handler can receive a null course.
        /// </summary>
        private TeachCourse _CurCourse;
        private ActionType _CurActionType;

        #region Constructor

        public TeachActionArgs(TeachCourse c, ActionType atype)
        {
            _CurCourse = c;
            _CurActionType = atype;
        }

        #endregion

        #region Properties

        public TeachCourse CurCourse
        {
            get { return _CurCourse; }
        }

        public ActionType CurActionType
        {
            get { return _CurActionType; }
        }

        #endregion
    }
}
