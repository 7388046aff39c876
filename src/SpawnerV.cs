/*
 * Builds an in-game vehicle spawner menu from three key=value files read by Leitor: the main
 * settings, a language file and an addon list. The constructor loads settings and built-in
 * category tables, builds the menu tree, and hooks the tick and key events. Every spawn path
 * (category item, addon item, typed console name, last-vehicle key) ends in Spawnar or SpawnarUV.
 * These store the chosen model in veiculoNome and veiculoHash, clear nearby vehicles and call
 * CriarVeiculo. SIV and veiculoHash are shared state, changed by the menu and read at spawn time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace SpawnerV
{
    public class SpawnerV : Script
    {


        //Global
        public string consoleString;
        /// <summary>
        /// Holds every menu built below; it has to exist before any submenu is added through it.
        /// </summary>
        private MenuPool menuPool;

        //Configs
        public string versao = "1.5";
        /// <summary>
        /// Radius used both to delete vehicles around the player and to search for the vehicle to
        /// seat the player in.
        /// </summary>
        const float RAIO_DELECAO = 25f;

        //Carregando configs
        private static Leitor LeitorINI;  //Leitor de ini
        /// <summary>
        /// Language strings keyed t1, t2 and so on; every menu label and message is looked up here.
        /// </summary>
        private static Leitor Idioma; //Leitor de idioma
        /// <summary>
        /// Maps addon display names to the model names passed to Spawnar.
        /// </summary>
        private static Leitor AddOnV;  //Leitor de Addons

        //HashTables
        public Hashtable 
            avioesHash,
            barcosHash,
            bicicletasHash,
            carrosHash,
            caminhoesHash,
            especiaisHash,
            heliHash,
            motosHash,
            onibusHash,
            trailersHash,
            variadosHash;

        //Números
        public int
            NumVeiculos,
            NumAddons;

        //Boleanas
        public bool SIV; //SpawnInVehicle

        //Variaveis utilizadas pelo spawn
        public string veiculoNome = "";
        /// <summary>
        /// Stays empty until the first spawn, which is how SpawnarUV knows there is nothing to
        /// repeat.
        /// </summary>
        public string veiculoHash = "";




        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        /// <summary>
        /// Standard Windows key-down message and virtual-key code for Insert, used by the SV_RELOAD
        /// console command.
        /// </summary>
        const uint WM_KEYDOWN = 0x100;
        const int VK_INS = 0x2d;
        /// <summary>
        /// Accumulates upper-cased key names so a hotkey can be a sequence of several keys.
        /// </summary>
        private string Input = "";


        public SpawnerV()
        {

            // ---- INICIALIZAR CONFIGS ---- //
                //Carregar leitores
                LeitorINI = new Leitor("scripts/SpawnerV/config.ini");
                // Hotkeys are compared against Input, which is upper-cased, so they are
                // upper-cased here too.
                string ABRIR_MENU = LeitorINI.Data["s.open"].ToUpper();
                string SPAWN_UV = LeitorINI.Data["s.lastveh"].ToUpper();
                string ABRIR_CONSOLE = LeitorINI.Data["s.console"].ToUpper();
                // Boolean.Parse throws unless the value reads true or false, ignoring case.
                SIV = Boolean.Parse(LeitorINI.Data["s.siv"]);

                // The language file name comes from s.lang, so this reader must be created after
                // LeitorINI.
                Idioma = new Leitor("scripts/SpawnerV/langs/"+LeitorINI.Data["s.lang"].ToLower()+".ini");
                AddOnV = new Leitor("scripts/SpawnerV/addons.ini");
            // ---- INICIALIZAR CONFIGS ---- //


            // Relacionar veículos com Hash
            avioesHash   = Veiculos.AvioesHash();
            barcosHash   = Veiculos.BarcosHash();
            bicicletasHash = Veiculos.BicicletasHash();
            carrosHash   = Veiculos.CarrosHash();
            caminhoesHash = Veiculos.CaminhoesHash();
            especiaisHash = Veiculos.EspeciaisHash();
            heliHash     = Veiculos.HeliHash();
            motosHash    = Veiculos.MotosHash();
            onibusHash   = Veiculos.OnibusHash();
            trailersHash = Veiculos.TrailersHash();
            variadosHash = Veiculos.VariadosHash();


            //Pegar o número de veículos existentes
            NumVeiculos = Veiculos.NumVeiculos();
            // Addon entries are counted separately and added to the built-in total in the menu
            // subtitle.
            NumAddons = AddOnV.Data.Count();


            // ---- MENU ---- //
                menuPool = new MenuPool();
                
                // -- INICIO -- // 
                    
                    UIMenu GUI = new UIMenu("Spawner V", "~b~" + (NumVeiculos + NumAddons) + " " + Idioma.Data["t1"]);
                    // The root menu is added first; the addon submenu is created next so it heads
                    // the list, ahead of the categories.
                    menuPool.Add(GUI);


                    // --- MENU ADDONS ---- // 
                    AddOnMenu(GUI);
                    // -------------------- // 


                    // -- CATEGORIAS -- // 
                        CriarCat(Idioma.Data["t2"], avioesHash, GUI);
                        CriarCat(Idioma.Data["t3"], barcosHash, GUI);
                        CriarCat(Idioma.Data["t4"], bicicletasHash, GUI);
                        CriarCat(Idioma.Data["t5"], carrosHash , GUI);
                        CriarCat(Idioma.Data["t6"], caminhoesHash, GUI);
                        CriarCat(Idioma.Data["t7"], especiaisHash, GUI);
                        CriarCat(Idioma.Data["t8"], heliHash, GUI);
                        CriarCat(Idioma.Data["t9"], motosHash, GUI);
                        CriarCat(Idioma.Data["t10"], onibusHash, GUI);
                        CriarCat(Idioma.Data["t11"], trailersHash, GUI);
                        CriarCat(Idioma.Data["t12"], variadosHash, GUI);
                    // -- CATEGORIAS -- //


                    // --- CONSOLE SPAWNER --- // 
                    ConsoleSpawn(GUI);
                    // ----------------------- // 


                    // -- SOBRE -- //
                        Sobre(GUI);
                    // -- SOBRE -- //

                    // -- SPAWNAR NO VEÍCULO? -- //
                    SpawnNoVeiculo(GUI);
                    // -- SPAWNAR NO VEÍCULO? -- //

                //FIM


                menuPool.RefreshIndex(); //Atualizar menu
                // ProcessMenus runs every frame to draw the open menu and handle its input.
                Tick += (o, e) => menuPool.ProcessMenus(); // Atualizar menu
            // ---- MENU ---- //


            //Observar teclas pressionadas
            KeyDown += (o, e) =>
            {
                // Key names are appended, so a hotkey of NUMPAD1NUMPAD2 matches after NumPad1 then
                // NumPad2.
                Input += e.KeyCode.ToString().ToUpper(); 
                
                if(Input == ABRIR_MENU)
                {
                    // The root menu is toggled only while no menu in the pool is open.
                    if (!menuPool.IsAnyMenuOpen()) GUI.Visible = !GUI.Visible;
                }
                else if(Input == SPAWN_UV)
                {
                    SpawnarUV();
                }
                else if (Input == ABRIR_CONSOLE)
                {
                    SpawnPorConsole();
                }
                else
                {
                    // Input that is still a prefix of some hotkey keeps the buffer; Math.Min stops
                    // Substring from running past the hotkey's end.
                    if (Input == ABRIR_MENU.Substring(0, Math.Min(Input.Length, ABRIR_MENU.Length))) return;
                    if (Input == SPAWN_UV.Substring(0, Math.Min(Input.Length, SPAWN_UV.Length))) return;
                    if (Input == ABRIR_CONSOLE.Substring(0, Math.Min(Input.Length, ABRIR_CONSOLE.Length))) return;

                }
                // A full match or a key that fits no hotkey clears the buffer.
                Input = ""; 
            };
        }


        //Spawnar veículo
        public void Spawnar(string nomeVeiculo, Hashtable catHash = null)
        {
                veiculoNome = nomeVeiculo;
                // With a category table the display name is mapped to its stored hash; without
                // one, console or addon text is used as the model name itself.
                veiculoHash = (catHash != null ? catHash[nomeVeiculo].ToString() : nomeVeiculo);
                LimparArea();
                // Mode 2 shows the vehicle name in the success subtitle.
                CriarVeiculo(2);
        }


        public void SpawnarUV()
        {
            // Nothing has been spawned yet, so the subtitle explains that there is no last
            // vehicle.
            if (veiculoHash.Length == 0)
            {
                UI.ShowSubtitle(Idioma.Data["t17"]); 
                return;
            }
            
            LimparArea();
            CriarVeiculo(1);
        }


        //Fechar menu
        public void FecharMenu()
        {
            // Resets the menus' selected indices before closing them all.
            menuPool.RefreshIndex();
            menuPool.CloseAllMenus();
        }


        //Remover veículos próximos
        public void LimparArea()
        {
            // Exists is checked because a vehicle in the returned list may already be gone.
            foreach(Vehicle V in World.GetNearbyVehicles(Game.Player.Character.Position, RAIO_DELECAO)) if (V.Exists()) V.Delete();
        }


        //Criar categorias
        public void CriarCat(string catNome, Hashtable catHash, UIMenu Menu)
        {
            var subMenu = menuPool.AddSubMenu(Menu, catNome);
            // Items are listed in the order of their hash strings, not their display names.
            string[] keys = getKeysInValueOrder(catHash);


            foreach (var a in keys)
            {
                subMenu.AddItem(new UIMenuItem(a));
            }


            // The handler keeps catHash, so each submenu looks names up in its own table.
            subMenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == sender.MenuItems[index])
                {
                    Spawnar(item.Text, catHash);
                }

            };
        }


        public void Sobre(UIMenu Menu)
        {
            UIMenuItem novoMenu = new UIMenuItem("Spawner V Info", Idioma.Data["t14"] + " Spawner V (v " + versao + ")");
            novoMenu.SetLeftBadge(UIMenuItem.BadgeStyle.Heart);
            Menu.AddItem(novoMenu);
            // Handlers are added to the shared root menu, so each one checks that the item is its
            // own.
            Menu.OnItemSelect += (sen, item, index) =>
            {
                if (item == novoMenu)
                {
                    // Shows a five-second message with the version and credits.
                    BigMessageThread.MessageInstance.ShowSimpleShard("Spawner V [" + versao +"]", Idioma.Data["t15"] + " Sam \"Dev\"\r" + Idioma.Data["t16"] + ": contact@author.example\r(C) 2016 http://author.example", 5000);
                }
            };
        }


        public void ConsoleSpawn(UIMenu Menu)
        {
            UIMenuItem novoMenu = new UIMenuItem(Idioma.Data["t22"], Idioma.Data["t23"]);
            novoMenu.SetLeftBadge(UIMenuItem.BadgeStyle.Crown);
            Menu.AddItem(novoMenu);
            Menu.OnItemSelect += (sen, item, index) =>
            {
                if (item == novoMenu)
                {
                    SpawnPorConsole();
                }
            };
        }


        public void SpawnPorConsole()
        {
            // Input is capped at 30 characters; surrounding spaces are trimmed.
            consoleString = Game.GetUserInput(30).Trim();
            if (consoleString.Length == 0)
            {
                UI.Notify(Idioma.Data["t21"]);
                return;
            }
            else
            {

                // The comparison is case-sensitive, so only the exact text SV_RELOAD triggers
                // this.
                if (consoleString == "SV_RELOAD")
                {

                    System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("GTA5");
                    // Posts an Insert key-down to the main window of every process named GTA5.
                    foreach (System.Diagnostics.Process p in ps) PostMessage(p.MainWindowHandle, WM_KEYDOWN, VK_INS, 0);
                    UI.Notify("AddOns Reloaded");
                }
                else
                {

                    // Any other text is treated as a model name, with no category lookup.
                    Spawnar(consoleString);
                }

            }
        }


        public void AddOnMenu(UIMenu Menu)
        {
            UIMenu subMenu = menuPool.AddSubMenu(Menu, Idioma.Data["t26"]);

            // The empty submenu is still added, so the entry shows even without addons.
            if (AddOnV.Data.Count() == 0)
            {
                return;
            }
            List<string> addonsNomes = AddOnV.Data.Keys.ToList();
            // Addon names are sorted by name, unlike the categories.
            addonsNomes.Sort();
            foreach (string a in addonsNomes)
            {
                subMenu.AddItem(new UIMenuItem(a));
            }


            subMenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == sender.MenuItems[index])
                {
                    // The addon's value, not its display name, becomes the model passed to
                    // Spawnar.
                    Spawnar(AddOnV.Data[item.Text]);
                }
            };
        }


        public void SpawnNoVeiculo(UIMenu Menu)
        {
            UIMenuCheckboxItem novoMenu = new UIMenuCheckboxItem(Idioma.Data["t19"], SIV, Idioma.Data["t20"]);
            Menu.AddItem(novoMenu);
            Menu.OnCheckboxChange += (sender, item, checked_) =>
            {
                if (item == novoMenu)
                {
                    // Changes SIV for this session only; nothing is written back to config.ini.
                    SIV = checked_;
                }
            };
        }
        // ---- MENU ---- // 








        private string[] getKeysInValueOrder(Hashtable arrayToSort)
        {
            string[] keys = new string[arrayToSort.Count];
            arrayToSort.Keys.CopyTo(keys, 0);
            // Keys are sorted by the string form of their values using string.CompareTo.
            Array.Sort(keys, (string x, string y) => { return arrayToSort[x].ToString().CompareTo(arrayToSort[y].ToString()); });
            return keys;
        }


        public void CriarVeiculo(int spawnModo = 0)
        {
            // A string model is hashed by name, so both hash strings and model names work here.
            Model VeiculoModel = new Model(veiculoHash);
            // Both checks must pass; otherwise the else branch reports the hash as unusable.
            if (VeiculoModel.IsInCdImage && VeiculoModel.IsValid)
            {
                // Waits up to 500 ms for the model to load.
                if (!VeiculoModel.IsLoaded) VeiculoModel.Request(500);
                // The vehicle appears 7 units in front of the player.
                Vehicle Veiculo = World.CreateVehicle(VeiculoModel, Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f,7f,0f)));
                // A model still loading when the wait ends gives no vehicle.
                if (Veiculo == null) return;
                // Only cars get the custom plate.
                if(VeiculoModel.IsCar) Veiculo.NumberPlate = "SpawnerV";

                if (SIV)
                {
                    // Seats the player in the vehicle nearest a point 4 units ahead, searched
                    // within RAIO_DELECAO, rather than in Veiculo itself.
                    Game.Player.Character.SetIntoVehicle(World.GetClosestVehicle(Game.Player.Character.GetOffsetInWorldCoords(new Vector3(0f, 4f, 0f)), RAIO_DELECAO), VehicleSeat.Driver);
                }

                // Hands the vehicle back to the game, which may then remove it like any other
                // vehicle.
                Veiculo.MarkAsNoLongerNeeded();


                // Mode 1 comes from SpawnarUV, mode 2 from Spawnar, and the default mode 0 shows
                // nothing.
                switch(spawnModo)
                {
                    case 1:
                        UI.ShowSubtitle(Idioma.Data["t13"]);
                        break;
                    case 2:
                        UI.ShowSubtitle(veiculoNome + " " + Idioma.Data["t18"]);
                        break;
                    default:
                        
                        break;
                }

                    
                return;
            }

            else
                UI.Notify(Idioma.Data["t24"] + " (" + veiculoHash + ") " + Idioma.Data["t25"]);
        }

    }




    /// <summary>
    /// Parses key=value lines into Data; a missing or unreadable file leaves Data empty or partly
    /// filled and shows a notification.
    /// </summary>
    class Leitor
    {
        public Dictionary<string, string> Data;

        public Leitor(string arquivo)
        {
            Data = new Dictionary<string, string>();
            if (!System.IO.File.Exists(arquivo))
            {
                // Reading is still tried after this, so a missing file also triggers the 413
                // notification below.
                GTA.UI.Notify("SpawnerV #Error[404]: " + arquivo, true);
            }

            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(arquivo))
                {
                    string str;
                    while ((str = reader.ReadLine()) != null)
                    {
                        // Blank lines and lines starting with # or / are skipped.
                        if (str.Length < 1 || str.StartsWith("#") || str.StartsWith("/"))
                            continue;

                        // The split is at the first =, so values may contain = themselves; lines
                        // with none are skipped.
                        int separatorIndex = str.IndexOf("=");
                        if (separatorIndex == -1) continue;

                        string confg = str.Substring(0, separatorIndex).Trim();
                        string valor = str.Substring(separatorIndex + 1).Trim();

                        // A repeated key makes Add throw, which ends reading at that line with the
                        // entries read so far kept.
                        Data.Add(confg, valor);
                    }
                    reader.Close();
                }
            }
            catch (Exception)
            {
                GTA.UI.Notify("SpawnerV #Error[413]: " + arquivo, true);
            }
        }
    }
}
