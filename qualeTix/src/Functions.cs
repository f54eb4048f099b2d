using System.IO;
using System.Security.AccessControl;

namespace qualeTix
{
    public static class Functions
    {
        /// <summary>
        /// 给目录添加（add为true）或移除（add为false）一条访问规则
        /// </summary>
        public static void SetFolderACL(string path, string account, FileSystemRights rights, AccessControlType type, bool add)
        {
            DirectoryInfo folder = new DirectoryInfo(path);
            DirectorySecurity security = folder.GetAccessControl();
            FileSystemAccessRule rule = new FileSystemAccessRule(account, rights, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, type);
            if (add)
            {
                security.AddAccessRule(rule);
            }
            else
            {
                security.RemoveAccessRule(rule);
            }
            folder.SetAccessControl(security);
        }
    }
}
