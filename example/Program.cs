// The phone user's part on the stand-in handset: reads commands, one a line, and after each prints what
// the phone shows. launch [LINK], tap NAME, back, tiles, unpin N.
using System;
using System.Linq;
using WindowsPhone;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            string line;
            // Reading stops at end of input, when ReadLine gives null; each line is echoed with ">
            // " before its result so the output reads as a transcript.
            while ((line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries drops the gaps that repeated spaces leave, so "tap  wifi"
                // still gives two words. A blank line gives no words, so FirstOrDefault yields
                // null and the default branch prints the help.
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Console.WriteLine("> " + line);
                switch (words.FirstOrDefault())
                {
                    case "launch":
                        Handset.Launch(() => new WiFi.App(), words.Length > 1 ? words[1] : "/MainPage.xaml");
                        break;
                    // The guard sends a bare "tap" to the default branch instead of indexing a
                    // missing word.
                    case "tap" when words.Length > 1:
                        if (!Handset.Tap(words[1]))
                        {
                            // Tap gives false either for a menu item that is off or when nothing
                            // of that name is on the page shown, so this tells the two apart.
                            Console.WriteLine(Handset.Page?.FindName(words[1]) is Microsoft.Phone.Controls.MenuItem
                                ? words[1] + " is off and can't be tapped"
                                : "nothing named " + words[1] + " to tap here");
                        }
                        break;
                    case "back":
                        Handset.Back();
                        break;
                    case "tiles":
                        PrintTiles();
                        // The tile list is the whole answer here, so continue skips PrintScreen.
                        continue;
                    // Both a non-number and a number outside 1 to the tile count fall through to
                    // the help. For example, with two tiles "unpin 2" deletes the second in pin
                    // order and "unpin 3" prints the help.
                    case "unpin" when words.Length > 1 && int.TryParse(words[1], out int number)
                        && number >= 1 && number <= Microsoft.Phone.Shell.ShellTile.ActiveTiles.Count():
                        Microsoft.Phone.Shell.ShellTile.ActiveTiles.ElementAt(number - 1).Delete();
                        PrintTiles();
                        continue;
                    default:
                        Console.WriteLine("commands: launch [LINK], tap NAME, back, tiles, unpin N");
                        continue;
                }
                // Only the launch, tap and back branches break out of the switch to reach this.
                PrintScreen();
            }
        }

        private static void PrintScreen()
        {
            // This holds only before any launch. After a failed launch Ended is set, and the last
            // branch reports it.
            if (Handset.App == null && Handset.Ended == null)
            {
                Console.WriteLine("no app running");
            }
            else if (Handset.Settings != null)
            {
                Console.WriteLine("settings screen: " + Handset.Settings);
            }
            else if (Handset.Start)
            {
                Console.WriteLine("Start");
                PrintTiles();
            }
            else if (Handset.Page != null)
            {
                Console.WriteLine("page " + Handset.Page.GetType().FullName);
                PrintElement(Handset.Page.Content);
            }
            // Ended is printed after whatever screen line came before. Page is null once the app
            // has ended, so a run ending on its page shows only this line.
            if (Handset.Ended != null)
            {
                Console.WriteLine("app ended: " + Handset.Ended);
            }
        }

        private static void PrintElement(object element)
        {
            // Panels are walked depth first. Elements that are neither panels nor buttons print
            // nothing.
            if (element is System.Windows.Controls.Panel panel)
            {
                panel.Children.ForEach(PrintElement);
            }
            else if (element is System.Windows.Controls.Button button)
            {
                Console.WriteLine($"  button \"{button.Content}\" ({button.Name})");
                foreach (Microsoft.Phone.Controls.MenuItem item in Microsoft.Phone.Controls.ContextMenuService.GetContextMenu(button).Items)
                {
                    Console.WriteLine($"    item \"{item.Header}\" ({item.Name}): {(item.IsEnabled ? "on" : "off")}");
                }
            }
        }

        private static void PrintTiles()
        {
            int number = 0;
            foreach (Microsoft.Phone.Shell.ShellTile tile in Microsoft.Phone.Shell.ShellTile.ActiveTiles)
            {
                // The pre-increment numbers tiles from 1, matching the N that unpin takes.
                Console.WriteLine($"  tile {++number}: {tile.NavigationUri} image {tile.Data.BackgroundImage}");
            }
            // The count doubles as the test for an empty list.
            if (number == 0)
            {
                Console.WriteLine("  no tiles");
            }
        }
    }
}
