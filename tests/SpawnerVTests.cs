/*
 * Each test plays keys through the host one frame at a time and compares what the SpawnerV script
 * printed and left in the world. The constructor and Start must run before Press, because Press
 * reads from the captured console and the script reads files from the current directory. Dispose
 * restores the console and the model load time, which are static and outlive a test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using Xunit;

// The host, the world and the console are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpawnerV.Tests
{
    /// <summary>
    /// Each test starts the script in the stand-in host, in a game folder holding the shipped
    /// settings, gives it keys through the host and typed text on standard input, and reads what
    /// it printed and left in the world.
    /// </summary>
    public class SpawnerVTests : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();
        /// <summary>
        /// The main menu subtitle the tests expect when no add-ons are listed: the catalogue count
        /// from Veiculos.NumVeiculos.
        /// </summary>
        readonly string total = "~b~" + Veiculos.NumVeiculos() + " vehicles";

        public SpawnerVTests()
        {
            // xUnit builds a new instance for each test, so each test gets a fresh random folder.
            // Each shipped file keeps its path below the scripts folder: Substring drops the
            // shipped root and its separator, so ".../scripts/SpawnerV/config.ini" becomes
            // "SpawnerV/config.ini".
            string game = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(game, "scripts", file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Write and the tests' File.Delete use relative paths such as
            // "scripts/SpawnerV/addons.ini", which resolve in this copy only after this call.
            Directory.SetCurrentDirectory(game);
            Console.SetOut(output);
        }

        public void Dispose()
        {
            Console.SetOut(console);
            // One test raises the load time, and ModelTable is static, so without this reset later
            // tests could not load models.
            GTA.Native.ModelTable.LoadTime = 0;
        }

        static void Write(string file, params string[] lines)
        {
            // Tests call this before Start, so the script started by Start runs against the
            // rewritten file.
            File.WriteAllLines("scripts/SpawnerV/" + file, lines);
        }

        void Start(string typed = "")
        {
            // Game.GetUserInput reads one line of this text each time it is called and gets an
            // empty line once the text runs out. Host.Start also empties the world and the loaded
            // models.
            Console.SetIn(new StringReader(typed));
            Host.Start(typeof(SpawnerV).Assembly.Location);
        }

        // Plays one frame a key and gives what was printed since the last call.
        string Press(string keys)
        {
            // Enum.Parse is case sensitive here, so each name must match a Keys member exactly,
            // for example "Return" or "Down".
            foreach (string key in keys.Split(' ')) Host.Press((Keys)Enum.Parse(typeof(Keys), key));
            string printed = output.ToString();
            output.GetStringBuilder().Clear();
            return printed;
        }

        static Vehicle Park(float y)
        {
            // With the default load time of 0, the 500 ms request succeeds. The vehicle stands on
            // the player's line at the given Y, so Y 220 is 20 units from the player at Y 200.
            Model adder = new Model("adder");
            adder.Request(500);
            return World.CreateVehicle(adder, new Vector3(100f, y, 30f));
        }

        [Fact]
        public void MainMenuCountsTheCatalogueAndTheAddOns()
        {
            Start();
            Assert.Contains("== Spawner V | " + total + " ==\n > Add-ons\n   Planes\n", Press("F5"));
        }

        [Fact]
        public void SequenceHotkeyOpensTheMenuOnlyWhileNoneIsOpen()
        {
            Write("config.ini", "s.open=AB", "s.lastveh=F6", "s.console=F7", "s.siv=false", "s.lang=English");
            Start();
            // C breaks the A then B sequence, so no menu opens and nothing is printed. The next
            // call shows that A then B opens it.
            Assert.Equal("", Press("A C B"));
            Assert.Contains(" > Add-ons", Press("A B"));
            // With the menu already open, the test expects A then B not to reset the highlight, so
            // Down still moves it to Planes.
            Assert.Contains(" > Planes", Press("A B Down"));

            ((SpawnerV)Host.Scripts[0]).FecharMenu();
            Assert.Equal("", Press("Down"));
            Assert.Contains(" > Add-ons", Press("A B"));
        }

        [Fact]
        public void CategoryListsByModelAndSpawnsAheadAfterClearingTheArea()
        {
            Start();
            Vehicle near = Park(220f), far = Park(230f);
            // Add-ons, Planes, Boats: two Downs reach the third category.
            string boats = Press("F5 Down Down Return");
            Assert.Contains("== Spawner V | Boats ==\n > Dinghy\n   Dinghy (2-Seater)\n   Dinghy (On Dash)\n   Jetmax\n   Marquis\n   Predator\n   Seashark (Speedophile)\n   Seashark (Lifeguard)\n", boats);

            string spawned = Press("Return");
            // The test expects the vehicle 20 units from the player to be cleared and the one 30
            // units away to stay. The boat appears at Y 207, 7 units ahead.
            Assert.False(near.Exists());
            Assert.True(far.Exists());
            Assert.Contains("[world] dinghy at X:100 Y:207 Z:30 created\n[subtitle] Dinghy spawned\n", spawned);
            Assert.DoesNotContain("plate", spawned);
            Assert.DoesNotContain("seated", spawned);

            // Back reopens the main menu with Boats still highlighted at index 2, so Down Down
            // moves to index 4 before Return opens that category and spawns its first vehicle.
            Assert.Contains("[world] adder at X:100 Y:207 Z:30 plate SpawnerV\n[subtitle] Adder spawned\n", Press("Back Down Down Return Return"));

            GTA.Native.ModelTable.LoadTime = 1000;
            // Loading now takes longer than the script waits, so the model never loads. The output
            // must end with the earlier adder being deleted, with no vehicle created after it.
            Assert.EndsWith("\n[world] adder at X:100 Y:207 Z:30 deleted\n", Press("Down Return"));
        }

        [Fact]
        public void SpawnInVehicleSeatsThePlayerOnceChecked()
        {
            Start();
            // Up from the first item wraps to the last one, the checkbox.
            Assert.Contains("[ ] Spawn in vehicle", Press("F5 Up"));
            Assert.Contains("[x] Spawn in vehicle", Press("Return"));
            // Down wraps from the last item to Add-ons, the second Down reaches Planes, and the
            // two Returns open it and spawn its first vehicle.
            Assert.Contains("[world] player seated in besra at X:100 Y:207 Z:30 as Driver\n", Press("Down Down Return Return"));
        }

        [Fact]
        public void LastVehicleNeedsASpawnAndThenSpawnsItAgain()
        {
            Start("adder");
            Assert.Equal("[subtitle] No vehicle spawned yet\n", Press("F6"));
            Press("F7");
            // F7 spawns the typed adder. F6 then deletes that adder and creates a new one in its
            // place.
            Assert.Equal("[world] adder at X:100 Y:207 Z:30 deleted\n[world] adder at X:100 Y:207 Z:30 created\n[world] adder at X:100 Y:207 Z:30 plate SpawnerV\n[subtitle] Last vehicle spawned again\n", Press("F6"));
        }

        [Fact]
        public void ConsoleSpawnsTypedModelsOnly()
        {
            // Each F7 consumes one typed line: a known model, a line of spaces, an unknown model,
            // and then a line left for the menu item three up from the top.
            Start("bati\n   \nnosuchcar\nSV_RELOAD\n");
            Assert.Equal("[world] bati at X:100 Y:207 Z:30 created\n[subtitle] bati spawned\n", Press("F7"));
            Assert.Equal("[notify] Type a model name\n", Press("F7"));
            string missing = Press("F7");
            Assert.EndsWith("[notify] The model (nosuchcar) does not exist\n", missing);
            Assert.DoesNotContain("created", missing);
            Press("F5 Up Up Up");
            Assert.Equal("[notify] AddOns Reloaded\n", Press("Return"));
        }

        [Fact]
        public void AddOnsAreListedByNameAndSpawnTheirModel()
        {
            Write("addons.ini", "Zeta Car=adder", "Alpha Bike=bati");
            Start();
            Assert.Contains("~b~" + (Veiculos.NumVeiculos() + 2) + " vehicles", Press("F5"));
            // The file lists Zeta before Alpha, but the menu is expected in name order.
            Assert.Contains("== Spawner V | Add-ons ==\n > Alpha Bike\n   Zeta Car\n", Press("Return"));
            Assert.Contains("[world] adder at X:100 Y:207 Z:30 created\n", Press("Down Return"));
        }

        [Fact]
        public void InfoShowsTheShardWithTheVersion()
        {
            Start();
            Assert.Contains("[shard] Spawner V [1.5]", Press("F5 Up Up Return"));
        }

        [Fact]
        public void ReaderSkipsCommentsAndLinesWithoutAValueAndStopsAtARepeatedKey()
        {
            Write("addons.ini", "# Hidden=adder", "/Hidden=adder", "", "no separator", "Odd One = adder=2", "Zeta=bati", "Zeta=blista", "After=adder");
            Start();
            string menu = Press("F5 Return");
            Assert.StartsWith("[notify] SpawnerV #Error[413]: scripts/SpawnerV/addons.ini\n", menu);
            Assert.Contains("~b~" + (Veiculos.NumVeiculos() + 2) + " vehicles", menu);
            // Appending "==" lets the Zeta line be followed either by the end of the output or by
            // a later menu header, so the test checks that no third add-on is listed. A repeated
            // Zeta stops reading with error 413, so "After" never appears. Comment lines starting
            // with "#" or "/", the empty line and the line without "=" are all skipped.
            Assert.Contains("== Spawner V | Add-ons ==\n > Odd One\n   Zeta\n==", menu + "==");
            // Only the key is cut at the first "=". The spawned model name keeps the rest,
            // "adder=2".
            Assert.Equal("[notify] The model (adder=2) does not exist\n", Press("Return"));

            File.Delete("scripts/SpawnerV/addons.ini");
            Start();
            Assert.StartsWith("[notify] SpawnerV #Error[404]: scripts/SpawnerV/addons.ini\n[notify] SpawnerV #Error[413]: scripts/SpawnerV/addons.ini\n== Spawner V | " + total + " ==", Press("F5"));
            // The second Return finds an empty Add-ons menu. Process returns at once, and the text
            // is unchanged, so nothing more is printed after the header.
            Assert.EndsWith("== Spawner V | Add-ons ==\n", Press("Return Return"));
        }
    }
}
