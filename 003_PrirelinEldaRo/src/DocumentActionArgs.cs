/*
 * Event data that pairs an untyped payload with one of five action kinds, both fixed at
 * construction and exposed read-only. The payload's type is not constrained, so its meaning
 * depends on the action kind.
 */
using System;


namespace Prirelin.EldaRo
{
    public class DocumentActionArgs : EventArgs
    {
        #region 枚举类型
        public enum ActionType
        {
            OPEN,//打开文档
            NEW,//新建文档
            SEARCH,//搜索文档
            CHILD_CONTENT,//子节点信息
            SOURCE_CONTENT//右键查看文档源信息数据
        };
        #endregion

        #region 变量定义
        private object _CurObj;
        private ActionType _CurActionType;
        #endregion

        #region 公共方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="c"></param>
        /// <param name="atype"></param>
        public DocumentActionArgs(object c, ActionType atype)
        {
            _CurObj = c;
            _CurActionType = atype;
        }

        #endregion

        #region public properties
        /// <summary>
        /// May be null, since the constructor stores its argument unchecked.
        /// </summary>
        public object CurObject
        {
            get { return _CurObj; }
        }

        public ActionType CurActionType
        {
            get { return _CurActionType; }
        }
        #endregion
     }
}
