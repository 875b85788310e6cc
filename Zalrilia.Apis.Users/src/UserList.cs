/*
 * Holds a list of users plus one selected user, and accepts a selection only if that user is
 * already in the list.
 */
using System.Collections.ObjectModel;

namespace Zalrilia.Apis.Users
{
    /// <summary>
    /// 用户列表
    /// </summary>
    public class UserList : Collection<UserInfo>
    {
        private UserInfo m_Selected;

        /// <summary>
        /// 当前选中的用户
        /// </summary>
        public UserInfo Selected
        {
            get { return m_Selected; }
            set
            {
                // Null is rejected unless the list itself holds a null entry.
                if (!Contains(value))
                    throw new System.ArgumentException("集合中未能找到该用户信息[" + value + "]", "value");
                m_Selected = value;
            }
        }
    }
}
