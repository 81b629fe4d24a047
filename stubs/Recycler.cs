// Stand-in for the outside helper library RecyclerProject (Recycler.DelFile: send a file to the recycle bin).
// On this platform the recycle bin is the freedesktop.org trash folder of the user.
using System;
using System.IO;

namespace RecyclerProject
{
    public static class Recycler
    {
        /// <summary>Moves the file into ~/.local/share/Trash/files and writes its .trashinfo record.</summary>
        public static void DelFile(string fullName)
        {
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/Trash");
            string files = Path.Combine(trash, "files");
            string info = Path.Combine(trash, "info");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(info);
            string name = Path.GetFileName(fullName);
            string target = name;
            for (int i = 2; File.Exists(Path.Combine(files, target)) || File.Exists(Path.Combine(info, target + ".trashinfo")); i++)
                target = Path.GetFileNameWithoutExtension(name) + "." + i + Path.GetExtension(name);
            File.WriteAllText(Path.Combine(info, target + ".trashinfo"),
                "[Trash Info]\nPath=" + Uri.EscapeUriString(Path.GetFullPath(fullName)) +
                "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
            File.Move(fullName, Path.Combine(files, target));
        }
    }
}
