// Stand-in for the NativeUI menu library: only the members that src/ calls. The open menu takes
// the frame's key from the stand-in host and is drawn as text on standard output whenever what it
// shows changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NativeUI
{
    /// <summary>
    /// Menus are kept in one pool, and each frame ProcessMenus passes the host's key to the first
    /// visible menu only: Up and Down move the highlight with wraparound, Return toggles a checkbox
    /// or raises OnItemSelect and opens a bound submenu, and Back or Escape hides the menu and
    /// shows its parent. The pool then prints the open menu's text.
    /// </summary>
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);
    public delegate void CheckboxChangeEvent(UIMenu sender, UIMenuCheckboxItem checkboxItem, bool Checked);

    public class MenuPool
    {
        readonly List<UIMenu> menus = new List<UIMenu>();
        string drawn = "";

        public void Add(UIMenu menu)
        {
            menus.Add(menu);
        }

        // Adds an item to menu that opens the new submenu.
        public UIMenu AddSubMenu(UIMenu menu, string text)
        {
            UIMenuItem item = new UIMenuItem(text);
            menu.AddItem(item);
            item.Submenu = new UIMenu(menu.Title, text) { Parent = menu };
            Add(item.Submenu);
            return item.Submenu;
        }

        public void RefreshIndex()
        {
            foreach (UIMenu menu in menus) menu.Index = 0;
        }

        public bool IsAnyMenuOpen()
        {
            return menus.Any(m => m.Visible);
        }

        public void CloseAllMenus()
        {
            foreach (UIMenu menu in menus) menu.Visible = false;
        }

        public void ProcessMenus()
        {
            UIMenu open = menus.FirstOrDefault(m => m.Visible);
            if (open != null) open.Process(GTA.Host.Key);
            open = menus.FirstOrDefault(m => m.Visible);
            string text = open != null ? open.Draw() : "";
            // The real library draws the open menu on screen every frame, but this stub prints
            // only when the text changes, so a frame that leaves the menu looking the same adds no
            // output.
            if (text != drawn) Console.Write(text);
            drawn = text;
        }
    }

    public class UIMenu
    {
        internal readonly string Title, Subtitle;
        internal UIMenu Parent;
        internal int Index;

        public List<UIMenuItem> MenuItems { get; } = new List<UIMenuItem>();
        public bool Visible { get; set; }

        public event ItemSelectEvent OnItemSelect;
        public event CheckboxChangeEvent OnCheckboxChange;

        public UIMenu(string title, string subtitle)
        {
            Title = title;
            Subtitle = subtitle;
        }

        public void AddItem(UIMenuItem item)
        {
            MenuItems.Add(item);
        }

        internal void Process(Keys key)
        {
            if (key == Keys.Back || key == Keys.Escape)
            {
                Visible = false;
                if (Parent != null) Parent.Visible = true;
            }
            if (MenuItems.Count == 0) return;
            if (key == Keys.Up) Index = (Index + MenuItems.Count - 1) % MenuItems.Count;
            if (key == Keys.Down) Index = (Index + 1) % MenuItems.Count;
            if (key != Keys.Return) return;

            UIMenuItem item = MenuItems[Index];
            UIMenuCheckboxItem checkbox = item as UIMenuCheckboxItem;
            if (checkbox != null)
            {
                checkbox.Checked = !checkbox.Checked;
                OnCheckboxChange?.Invoke(this, checkbox, checkbox.Checked);
                return;
            }
            OnItemSelect?.Invoke(this, item, Index);
            if (item.Submenu != null)
            {
                Visible = false;
                item.Submenu.Visible = true;
            }
        }

        // At most ten items, around the highlighted one, which is marked and has its description shown.
        internal string Draw()
        {
            StringBuilder text = new StringBuilder("== " + Title + " | " + Subtitle + " ==\n");
            int first = Math.Max(0, Math.Min(Index - 5, MenuItems.Count - 10));
            for (int i = first; i < Math.Min(first + 10, MenuItems.Count); i++)
            {
                UIMenuItem item = MenuItems[i];
                UIMenuCheckboxItem checkbox = item as UIMenuCheckboxItem;
                text.Append(i == Index ? " > " : "   ");
                if (item.Badge != null) text.Append("(" + item.Badge + ") ");
                if (checkbox != null) text.Append(checkbox.Checked ? "[x] " : "[ ] ");
                text.Append(item.Text + "\n");
            }
            if (MenuItems.Count > 0 && MenuItems[Index].Description != null) text.Append("   -- " + MenuItems[Index].Description + "\n");
            return text.ToString();
        }
    }

    public class UIMenuItem
    {
        public enum BadgeStyle
        {
            Heart,
            Crown
        }

        internal readonly string Description;
        internal BadgeStyle? Badge;
        internal UIMenu Submenu;

        public string Text { get; }

        public UIMenuItem(string text, string description = null)
        {
            Text = text;
            Description = description;
        }

        public void SetLeftBadge(BadgeStyle badge)
        {
            Badge = badge;
        }
    }

    public class UIMenuCheckboxItem : UIMenuItem
    {
        internal bool Checked;

        public UIMenuCheckboxItem(string text, bool check, string description) : base(text, description)
        {
            Checked = check;
        }
    }

    public class BigMessageThread
    {
        public static BigMessageThread MessageInstance { get; } = new BigMessageThread();

        public void ShowSimpleShard(string title, string subtitle, int time)
        {
            Console.WriteLine("[shard] " + title + " / " + subtitle.Replace("\r", " / ") + " (" + time + " ms)");
        }
    }
}
