// Stand-in for the script host that ScriptHookVDotNet runs inside GTA V: loads the script's .dll,
// creates its Script classes, then plays one frame for each key name read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GTA
{
    public static class Host
    {
        static string scriptFile;

        // The key of this frame, which the menus read.
        internal static Keys Key;

        public static List<Script> Scripts { get; } = new List<Script>();

        public static void Main(string[] args)
        {
            Start(args[0]);
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                Keys key;
                if (Enum.TryParse(line.Trim(), true, out key)) Press(key);
                else Console.WriteLine("[host] unknown key: " + line);
            }
        }

        // A new game: the player alone in an empty world, and the scripts in the file started.
        public static void Start(string file)
        {
            scriptFile = file;
            World.Vehicles.Clear();
            GTA.Native.ModelTable.Loaded.Clear();
            Game.Player = new Player();
            Load();
        }

        static void Load()
        {
            Scripts.Clear();
            foreach (Type type in Assembly.LoadFrom(scriptFile).GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
            {
                try
                {
                    Scripts.Add((Script)Activator.CreateInstance(type));
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine("[host] " + type.FullName + " failed to start: " + e.InnerException);
                }
            }
        }

        // Insert reloads the scripts, as the real host's reload key does.
        public static void Press(Keys key)
        {
            if (key == Keys.Insert)
            {
                Load();
                return;
            }
            Key = key;
            foreach (Script script in Scripts) script.RaiseKeyDown(key);
            foreach (Script script in Scripts) script.RaiseTick();
        }
    }
}
