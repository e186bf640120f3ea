/*
 * Event data for CreateTeachEvent handlers, telling them whether WORD or PPT teaching material
 * should be created.
 */
#region

using System;

#endregion

namespace Prirelin.EldaRo.Course
{
    

    public delegate void CreateTeachEvent(Object sender, CreateTeachArgs e);

    public class CreateTeachArgs : EventArgs
    {
        #region TeachType enum

        public enum TeachType
        {
            WORD,
            PPT
        }

        #endregion

        /// <summary>
        /// Set only in the constructor, so a handler cannot change the type.
        /// </summary>
        private TeachType _CurType;

        #region Properties

        public TeachType CurType
        {
            get { return _CurType; }
        }

        #endregion

        #region Constructor

        public CreateTeachArgs(TeachType t)
        {
            _CurType = t;
        }

        #endregion
    }
}
