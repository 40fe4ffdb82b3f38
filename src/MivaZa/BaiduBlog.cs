/*
 * Wraps the Users list held in the settings. AddUser refuses a username that is already in the
 * list and links the new user to this provider before adding it.
 */
using System;
using System.Collections;

namespace MivaZa
{
    /// <summary>
    /// 保存的用户；用户存放在设置(Settings.Default.Users)中，重新启动后仍然保留
    /// </summary>
    public class BaiduBlog
    {
        public ArrayList Users
        {
            get { return Settings.Default.Users; }
        }

        /// <summary>
        /// 添加用户；同名的用户已经存在时抛出异常
        /// </summary>
        public void AddUser(User user)
        {
            // The username check is an exact, case-sensitive string comparison.
            foreach (User u in Users)
            {
                if (u.Username == user.Username)
                    throw new Exception(string.Format("用户“{0}”已经存在！", user.Username));
            }
            user.Provider = this;
            Users.Add(user);
        }

        public void DeleteUser(User user)
        {
            // ArrayList.Remove matches through User's Equals and does nothing if no entry matches.
            Users.Remove(user);
        }
    }
}
