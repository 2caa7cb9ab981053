// Phone stand-in: a stand-in for the phone's OS and the app's platform project. This file stands
// in for the screen and touch: the page on screen as text, and typed commands acting on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Refractored.XamForms.PullToRefresh;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZalviVex.Phone
{
    public static partial class PhoneHost
    {
        static int saidShown;

        /// <summary>One thing on screen: what it is, its text, and the element (or row, tab) behind it.</summary>
        sealed class Item
        {
            public string Kind, Name, Text, Line;
            public object Target;
            public ListView List;
            public int Row = -1;
            public List<Item> Inside;
        }

        /// <summary>The page on screen as text, then the lines said since the last call.</summary>
        public static string Screen()
        {
            RunPending();
            var sb = new StringBuilder();
            var page = CurrentPage;
            sb.Append("== ").Append(page == null ? "(no page)" : PageName(page)).Append('\n');
            foreach (var item in Items().Where(i => i.Line != null))
                sb.Append(item.Line).Append('\n');
            lock (Said)
            {
                for (; saidShown < Said.Count; saidShown++) sb.Append("said: ").Append(Said[saidShown]).Append('\n');
            }
            return sb.ToString().TrimEnd('\n');
        }

        static string PageName(Page page) => string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title;

        /// <summary>Everything on screen in order: tabs, toolbar items, then the page's elements.</summary>
        static List<Item> Items()
        {
            var items = new List<Item>();
            var chain = Chain();
            if (chain.Count == 0) return items;
            foreach (var p in chain.Where(p => p is TabbedPage || p is CarouselPage))
            {
                var current = Inner(p);
                var children = ((IEnumerable)Property(p, "Children").GetValue(p)).Cast<Page>().ToList();
                items.Add(new Item { Kind = "tabs", Line = "tabs: " + string.Join(" | ", children.Select(c => c == current ? "[" + PageName(c) + "]" : PageName(c))) });
                items.AddRange(children.Select(c => new Item { Kind = "tab", Text = PageName(c), Target = c }));
            }
            foreach (var p in chain)
                foreach (var t in p.ToolbarItems)
                {
                    var text = string.IsNullOrEmpty(t.Text) ? "(" + Source(t.IconImageSource) + ")" : t.Text;
                    items.Add(new Item { Kind = "toolbar", Text = text, Target = t, Line = "toolbar: " + text });
                }
            var names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            Walk(chain[chain.Count - 1], items, names);
            return items;
        }

        static void Walk(Element e, List<Item> items, Dictionary<object, string> names)
        {
            if (e is VisualElement ve && !ve.IsVisible) return;
            LearnNames(e, names);
            names.TryGetValue(e, out var name);
            var view = e as View;
            bool tappable = view != null && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any();
            var before = items.Count;
            switch (e)
            {
                case Label l:
                    items.Add(new Item { Kind = "label", Name = name, Target = l, Text = LabelText(l), Line = "label: " + LabelText(l) });
                    break;
                case Button b:
                    var text = string.IsNullOrEmpty(b.Text) && name != null ? "(" + name + ")" : b.Text;
                    items.Add(new Item { Kind = "button", Name = name, Target = b, Text = b.Text, Line = "button: " + text });
                    break;
                case Entry en:
                    items.Add(new Item { Kind = "entry", Name = name, Target = en, Text = en.Placeholder, Line = $"entry {name ?? "?"}: {en.Text} (placeholder {en.Placeholder})" });
                    break;
                case SearchBar sb:
                    items.Add(new Item { Kind = "entry", Name = name, Target = sb, Text = sb.Placeholder, Line = $"entry {name ?? "?"}: {sb.Text} (placeholder {sb.Placeholder})" });
                    break;
                case Editor ed:
                    items.Add(new Item { Kind = "editor", Name = name, Target = ed, Text = ed.Placeholder, Line = $"editor {name ?? "?"}: {ed.Text}" });
                    break;
                case Picker pk:
                    var selected = pk.SelectedIndex >= 0 && pk.SelectedIndex < pk.Items.Count ? pk.Items[pk.SelectedIndex] : pk.SelectedItem?.ToString();
                    items.Add(new Item { Kind = "picker", Name = name, Target = pk, Text = pk.Title, Line = $"picker {name ?? "?"}: {selected} ({pk.Items.Count} items)" });
                    break;
                case Image im when tappable:
                    items.Add(new Item { Kind = "image", Name = name, Target = im, Text = Source(im.Source), Line = $"image {name ?? "?"}: {Source(im.Source)}" });
                    break;
                case ListView lv:
                    if (((IListViewController)lv).HeaderElement is Element header) Walk(header, items, names);
                    items.Add(new Item { Kind = "list", Name = name, Target = lv, Line = $"list {name ?? "?"}:" });
                    var rows = lv.TemplatedItems;
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var inside = new List<Item>();
                        CellTexts(rows[i], inside, names);
                        var texts = inside.Where(x => x.Kind == "label" || x.Kind == "button").Select(x => x.Text).Where(t => !string.IsNullOrWhiteSpace(t));
                        items.Add(new Item { Kind = "row", List = lv, Row = i, Target = rows[i], Inside = inside, Text = string.Join(" | ", texts), Line = "  - " + string.Join(" | ", texts) });
                    }
                    if (((IListViewController)lv).FooterElement is Element footer) Walk(footer, items, names);
                    return;
            }
            if (tappable && !(e is Image))
                items.Insert(before, new Item { Kind = "tappable", Name = name, Target = view, Inside = null });
            foreach (var child in ((IElementController)e).LogicalChildren)
                Walk(child, items, names);
            if (tappable && !(e is Image))
            {
                var it = items[before];
                it.Inside = items.GetRange(before + 1, items.Count - before - 1);
                it.Text = e is Label ? LabelText((Label)e) : string.Join(" | ", it.Inside.Where(x => x.Kind == "label" || x.Kind == "button" || x.Kind == "image").Select(x => x.Text));
            }
        }

        static void CellTexts(Cell cell, List<Item> into, Dictionary<object, string> names)
        {
            switch (cell)
            {
                case ViewCell vc when vc.View != null:
                    LearnNames(vc, names);
                    Walk(vc.View, into, names);
                    break;
                case TextCell tc:
                    into.Add(new Item { Kind = "label", Text = tc.Text, Target = tc });
                    into.Add(new Item { Kind = "label", Text = tc.Detail, Target = tc });
                    break;
                case SwitchCell sc:
                    into.Add(new Item { Kind = "label", Text = sc.Text, Target = sc });
                    break;
                case EntryCell ec:
                    into.Add(new Item { Kind = "label", Text = ec.Label, Target = ec });
                    break;
            }
        }

        static string LabelText(Label l) =>
            l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text;

        static string Source(ImageSource s) => s switch
        {
            FileImageSource f => f.File,
            UriImageSource u => u.Uri?.ToString(),
            null => "",
            _ => s.GetType().Name,
        };

        /// <summary>x:Name of elements: fields of the app's own classes, and XAML name scopes.</summary>
        static void LearnNames(Element e, Dictionary<object, string> names)
        {
            for (var t = e.GetType(); t != null && t.Assembly != typeof(Element).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(Element).IsAssignableFrom(f.FieldType) && f.GetValue(e) is Element value && !names.ContainsKey(value))
                        names[value] = f.Name;
            if (NameScope.GetNameScope(e) is NameScope scope &&
                typeof(NameScope).GetField("_values", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(scope) is Dictionary<object, string> values)
                foreach (var kv in values)
                    names.TryAdd(kv.Key, kv.Value);
        }

        /// <summary>
        /// One typed command: tap TEXT (or tap ROWTEXT > TEXT for a button in a list row),
        /// type NAME TEXT, pick NAME INDEX|ITEM, refresh, scroll, back, offline, online, wait.
        /// Throws when the command or its target is unknown.
        /// </summary>
        public static void Do(string command)
        {
            RunPending();
            command = command.Trim();
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command[..space];
            var rest = space < 0 ? "" : command[(space + 1)..].Trim();
            switch (verb)
            {
                case "tap": Tap(rest); break;
                case "type": Type(rest); break;
                case "pick": Pick(rest); break;
                case "refresh": Refresh(); break;
                case "scroll": Scroll(); break;
                case "back": Back(); break;
                case "offline": Online = false; break;
                case "online": Online = true; break;
                case "wait": Wait(); break;
                case "quit": break;
                default: throw new InvalidOperationException("unknown command: " + command);
            }
            RunPending();
        }

        static void Tap(string what)
        {
            var items = Items();
            var arrow = what.IndexOf(" > ", StringComparison.Ordinal);
            if (arrow >= 0)
            {
                var row = Find(items.Where(i => i.Kind == "row"), what[..arrow].Trim())
                    ?? throw new InvalidOperationException($"no list row with '{what[..arrow].Trim()}' on {PageName(CurrentPage)}");
                items = row.Inside;
                what = what[(arrow + 3)..].Trim();
            }
            var order = new[] { "button", "toolbar", "tab", "tappable", "image", "row" };
            var target = Find(items.Where(i => order.Contains(i.Kind)).OrderBy(i => Array.IndexOf(order, i.Kind)), what)
                ?? throw new InvalidOperationException($"nothing to tap with '{what}' on {PageName(CurrentPage)}");
            // A finger on a button's text inside a row presses that button, not the row.
            if (target.Kind == "row" && target.Inside.FirstOrDefault(i => (i.Kind == "button" || i.Kind == "tappable") && i.Text?.Trim() == what) is Item inner)
                target = inner;
            switch (target.Kind)
            {
                case "button": ((IButtonController)target.Target).SendClicked(); break;
                case "toolbar": ((IMenuItemController)target.Target).Activate(); break;
                case "tab":
                    var tab = (Page)target.Target;
                    Property(tab.Parent, "CurrentPage").SetValue(tab.Parent, tab);
                    break;
                case "row":
                    target.List.NotifyRowTapped(target.Row, (Cell)target.Target);
                    break;
                default:
                    var v = (View)target.Target;
                    // Every tap recognizer fires on one tap, whatever its NumberOfTapsRequired. On
                    // a phone, a recognizer needing two taps fires only after two.
                    foreach (var g in v.GestureRecognizers.OfType<TapGestureRecognizer>().ToList()) g.SendTapped(v);
                    break;
            }
        }

        /// <summary>The first item whose text is TEXT, else whose text contains TEXT, else whose x:Name is TEXT.</summary>
        static Item Find(IEnumerable<Item> items, string text)
        {
            var list = items.ToList();
            return list.FirstOrDefault(i => string.Equals(i.Text?.Trim(), text, StringComparison.Ordinal))
                ?? list.FirstOrDefault(i => i.Text != null && i.Text.Contains(text, StringComparison.Ordinal))
                ?? list.FirstOrDefault(i => i.Name == text)
                ?? list.FirstOrDefault(i => i.Text != null && i.Text.Contains(text, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Splits off the first word, or a "quoted words" part.</summary>
        static (string Head, string Tail) Word(string s)
        {
            s = s.Trim();
            if (s.StartsWith('"') && s.IndexOf('"', 1) is var end && end > 0)
                return (s[1..end], s[(end + 1)..].Trim());
            var space = s.IndexOf(' ');
            return space < 0 ? (s, "") : (s[..space], s[(space + 1)..]);
        }

        static Item Field(string name, params string[] kinds)
        {
            var items = Items().Where(i => kinds.Contains(i.Kind)).ToList();
            return items.FirstOrDefault(i => i.Name == name)
                ?? items.FirstOrDefault(i => string.Equals(i.Text, name, StringComparison.OrdinalIgnoreCase))
                ?? items.FirstOrDefault(i => i.Text != null && i.Text.Contains(name, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"no {string.Join("/", kinds)} '{name}' on {PageName(CurrentPage)}");
        }

        static void Type(string args)
        {
            var (name, text) = Word(args);
            switch (Field(name, "entry", "editor").Target)
            {
                // The whole text is set in one step, so TextChanged fires once, with the old and
                // new text. Completed is never raised, unlike pressing return on a phone keyboard.
                case Entry en: en.Text = text; break;
                case Editor ed: ed.Text = text; break;
                case SearchBar sb:
                    sb.Text = text;
                    ((ISearchBarController)sb).OnSearchButtonPressed();
                    break;
            }
        }

        static void Pick(string args)
        {
            var (name, choice) = Word(args);
            var picker = (Picker)Field(name, "picker").Target;
            picker.SelectedIndex = int.TryParse(choice, out var index) ? index : picker.Items.IndexOf(choice);
        }

        static void Refresh()
        {
            foreach (var e in Visible(CurrentPage))
            {
                if (e is PullToRefreshLayout ptr && ptr.IsPullToRefreshEnabled)
                {
                    ptr.IsRefreshing = true;
                    if (ptr.RefreshCommand?.CanExecute(null) ?? false) ptr.RefreshCommand.Execute(null);
                    return;
                }
                if (e is ListView lv && lv.IsPullToRefreshEnabled)
                {
                    ((IListViewController)lv).SendRefreshing();
                    return;
                }
            }
            throw new InvalidOperationException("nothing to pull to refresh on " + PageName(CurrentPage));
        }

        /// <summary>Scrolls every list on screen to its end: each row not seen yet gets ItemAppearing.</summary>
        static void Scroll()
        {
            // On a phone, ItemAppearing follows rows as they scroll into view. Here every row of
            // every visible list gets it in one pass, in list order.
            foreach (var lv in Visible(CurrentPage).OfType<ListView>().ToList())
                for (int i = 0; i < lv.TemplatedItems.Count; i++)
                    ((IListViewController)lv).SendCellAppearing(lv.TemplatedItems[i]);
        }

        static IEnumerable<Element> Visible(Element e)
        {
            if (e == null || e is VisualElement ve && !ve.IsVisible) yield break;
            yield return e;
            foreach (var child in ((IElementController)e).LogicalChildren)
                foreach (var d in Visible(child))
                    yield return d;
        }

        /// <summary>The back key: the top page may handle it; else a modal page closes or the navigation pops.</summary>
        static void Back()
        {
            var app = Application.Current;
            var modals = app.NavigationProxy.ModalStack;
            if (modals.Count > 0)
            {
                var top = modals[modals.Count - 1];
                if (!top.SendBackButtonPressed() && app.NavigationProxy.ModalStack.Contains(top))
                    app.NavigationProxy.PopModalAsync();
                return;
            }
            // On Android an unhandled back key on the root page closes the app. Here it only
            // records a line and the app keeps running.
            if (!app.MainPage.SendBackButtonPressed()) Say("back: the app would close");
        }
    }
}
