/*
 * Builds eleven lookup tables, one per vehicle category, and counts their entries. Each table is a
 * Hashtable from a human-readable label to a lowercase identifier string. Each category method
 * creates and fills a new table on every call and returns it. No state is shared between calls or
 * callers, so a caller may add or remove entries without affecting later calls. NumVeiculos calls
 * all eleven builders in turn and adds up their Count values, so its result follows whatever
 * entries the builders hold. No call order is required.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections;
using System.Windows.Forms;

namespace SpawnerV
{
    /// <summary>
    /// Holds only static builders and no fields, so every result is rebuilt from the literal
    /// entries below. The same label can appear in more than one category table, for example
    /// "Marquis" in the boat and trailer tables and "Flatbed" in the truck and trailer tables.
    /// Merging several tables into one keyed collection with Add would therefore throw on those
    /// labels.
    /// </summary>
    internal class Veiculos
    {

        /// <summary>
        /// Returns 17 entries keyed by label, so table["Hydra"] yields "hydra". A label that is not
        /// present yields null from the Hashtable indexer rather than throwing.
        /// </summary>
        public static Hashtable AvioesHash()
        {
            // The collection initializer calls Add for each pair, so a repeated label in this list
            // would throw ArgumentException the first time the method runs, not at compile time.
            // Keys use the default case-sensitive comparison, so "hydra" would not match the key
            // "Hydra".
            Hashtable avioesHash = new Hashtable
            {
                { "Cargoplane", "cargoplane" },
                { "Cuban 800", "cuban800" },
                { "Duster", "duster" },
                { "Jet", "jet" },
                { "Lazer", "lazer" },
                { "Luxor", "luxor" },
                { "Mammatus", "mammatus" },
                { "Shamal", "shamal" },
                { "Stunt", "stunt" },
                { "Titan", "titan" },
                { "Velum", "velum" },
                { "Vestra", "vestra" },
                { "Besra", "besra" },
                { "Miljet", "miljet" },
                { "Velum (5-Seater)", "velum2" },
                { "Hydra", "hydra" },
                { "Dodo", "dodo" },
            };
            // Hashtable enumeration order does not follow the order written above. Anything that
            // lists these labels, such as a menu, gets a hash-dependent order unless it sorts
            // them.
            return avioesHash;
        }

        /// <summary>
        /// Returns 15 entries. Parenthesised suffixes keep variant labels of one base name
        /// distinct: "Dinghy", "Dinghy (2-Seater)" and "Dinghy (On Dash)" map to dinghy, dinghy2
        /// and dinghy3.
        /// </summary>
        public static Hashtable BarcosHash()
        {
            Hashtable barcosHash = new Hashtable
            {
                { "Dinghy", "dinghy" },
                { "Dinghy (2-Seater)", "dinghy2" },
                { "Jetmax", "jetmax" },
                { "Marquis", "marquis" },
                { "Predator", "predator" },
                { "Seashark (Speedophile)", "seashark" },
                { "Seashark (Lifeguard)", "seashark2" },
                { "Squalo", "squalo" },
                { "Submersible", "submersible" },
                { "Suntrap", "suntrap" },
                { "Tropic", "tropic" },
                { "Speeder", "speeder" },
                { "Dinghy (On Dash)", "dinghy3" },
                { "Toro", "toro" },
                { "Submersible (Kraken)", "submersible2" },
            };
            return barcosHash;
        }



        /// <summary>
        /// Returns 7 entries, the second-smallest table after the five-entry bus table. Its three
        /// colour-named labels map to tribike, tribike2 and tribike3.
        /// </summary>
        public static Hashtable BicicletasHash()
        {
            Hashtable bicicletasHash = new Hashtable
            {
                { "BMX", "bmx" },
                { "Cruiser", "cruiser" },
                { "Fixter", "fixter" },
                { "Scorcher", "scorcher" },
                { "Green Whippet Race", "tribike" },
                { "Red Endurex Race", "tribike2" },
                { "Blue Tri-Cycles Race", "tribike3" }
            };
            return bicicletasHash;
        }


        /// <summary>
        /// The largest builder, with 186 entries, so it accounts for most of the work NumVeiculos
        /// does, since that method rebuilds it on every call.
        /// </summary>
        public static Hashtable CarrosHash()
        {

            // Label text need not resemble its value: "Bodhi" maps to bodhi2, "Duneloader" to
            // dloader and "Comet" to comet2. A caller must look values up through the table rather
            // than derive them by lowercasing the label.
            Hashtable carrosHash = new Hashtable
            {
                { "Adder", "adder" },
                { "Asea", "asea" },
                { "Asea (Snowy)", "asea2" },
                { "Asterope", "asterope" },
                { "Baller", "baller" },
                { "Baller 2", "baller2" },
                { "Banshee", "banshee" },
                { "BF Injection", "bfinjection" },
                { "Bison", "bison" },
                { "Bison (Cowboy Construction)", "bison2" },
                { "Bison (Landscapeing)", "bison3" },
                { "BJXL", "bjxl" },
                { "Blista", "blista" },
                { "Bobcat XL", "bobcatxl" },
                { "Bodhi", "bodhi2" },
                { "Boxville (Water&Power)", "boxville" },
                { "Boxville (Postal)", "boxville2" },
                { "Boxville (Humane)", "boxville3" },
                { "Buccaneer", "buccaneer" },
                { "Buffalo", "buffalo" },
                { "Buffalo (Franklin)", "buffalo2" },
                { "Bullet", "bullet" },
                { "Burrito", "burrito" },
                { "Burrito (Bugstars)", "burrito2" },
                { "Burrito (No livery)", "burrito3" },
                { "Burrito (Cowboy Construction)", "burrito4" },
                { "Burrito (Snowy)", "burrito5" },
                { "Camper", "camper" },
                { "Carbonizzare", "carbonizzare" },
                { "Cavalcade (GTA IV 2005)", "cavalcade" },
                { "Cavalcade (GTA V 2013)", "cavalcade2" },
                { "Cheetah", "cheetah" },
                { "Cognoscenti Cabrio", "cogcabrio" },
                { "Comet", "comet2" },
                { "Coquette", "coquette" },
                { "Crusader", "crusader" },
                { "Dilettante", "dilettante" },
                { "Dilettante (Merryweather Patrol)", "dilettante2" },
                { "Duneloader", "dloader" },
                { "Dominator", "dominator" },
                { "Dubsta", "dubsta" },
                { "Dubsta (Blacked Out)", "dubsta2" },
                { "Dune", "dune" },
                { "Elegy", "elegy2" },
                { "Emperor", "emperor" },
                { "Emperor (Rusty)", "emperor2" },
                { "Emperor (Snowy)", "emperor3" },
                { "Entity XF", "entityxf" },
                { "Exemplar", "exemplar" },
                { "F620", "f620" },
                { "FIB Buffalo", "fbi" },
                { "FIB Granger", "fbi2" },
                { "Felon", "felon" },
                { "Felon GT Convertible", "felon2" },
                { "Feltzer", "feltzer2" },
                { "FQ2", "fq2" },
                { "Fugitive", "fugitive" },
                { "Fusilade", "fusilade" },
                { "Futo", "futo" },
                { "Gauntlet", "gauntlet" },
                { "Gang Burrito", "gburrito" },
                { "Granger", "granger" },
                { "Gresley", "gresley" },
                { "Habanero", "habanero" },
                { "Infernus", "infernus" },
                { "Ingot", "ingot" },
                { "Intruder", "intruder" },
                { "Issi (Convertible)", "issi2" },
                { "Jackal", "jackal" },
                { "Journey", "journey" },
                { "Khamelion", "khamelion" },
                { "Landstalker", "landstalker" },
                { "Lifeguard", "lguard" },
                { "Manana", "manana" },
                { "Mesa", "mesa" },
                { "Mesa (Snowy)", "mesa2" },
                { "Mesa (Merryweather)", "mesa3" },
                { "Minivan", "minivan" },
                { "Monroe", "monroe" },
                { "Ninef", "ninef" },
                { "Ninef (Convertible)", "ninef2" },
                { "Oracle", "oracle" },
                { "Oracle XS", "oracle2" },
                { "Patriot", "patriot" },
                { "Penumbra", "penumbra" },
                { "Phoenix", "phoenix" },
                { "Picador", "picador" },
                { "Police", "police" },
                { "Police Buffalo", "police2" },
                { "Police Interceptor", "police3" },
                { "Police Stanier", "police4" },
                { "Police Rancher Snowy", "policeold1" },
                { "Police Esperanto Snowy", "policeold2" },
                { "Police Transport Van", "policet" },
                { "Pony", "pony" },
                { "Pony (Weed)", "pony2" },
                { "Prairie", "prairie" },
                { "Pranger", "pranger" },
                { "Premier", "premier" },
                { "Primo", "primo" },
                { "Radi", "radi" },
                { "Rancher XL", "rancherxl" },
                { "Rancher XL (Snowy)", "rancherxl2" },
                { "Rapid GT", "rapidgt" },
                { "Rapid GT (Convertible)", "rapidgt2" },
                { "Rebel (Rusty)", "rebel" },
                { "Rebel (Clean)", "rebel2" },
                { "Regina", "regina" },
                { "Rocoto", "rocoto" },
                { "Ruiner", "ruiner" },
                { "Rumpo (Weazel News)", "rumpo" },
                { "Rumpo (Deludamol)", "rumpo2" },
                { "Sabre Turbo", "sabregt" },
                { "Sadler", "sadler" },
                { "Sandking (4-Seater)", "sandking" },
                { "Sandking (2-Seater)", "sandking2" },
                { "Sadler (Snowy)", "sadler2" },
                { "Schwartzer", "schwarzer" },
                { "Seminole", "seminole" },
                { "Sentinel", "sentinel" },
                { "Sentinel (Convertible)", "sentinel2" },
                { "Serrano", "serrano" },
                { "Schafter", "schafter2" },
                { "Sheriff (Stanier)", "sheriff" },
                { "Sheriff (Granger)", "sheriff2" },
                { "Speedo", "speedo" },
                { "Stanier", "stanier" },
                { "Stinger", "stinger" },
                { "Stinger GT", "stingergt" },
                { "Stockade", "stockade" },
                { "Stockade (Snowy)", "stockade3" },
                { "Stratum", "stratum" },
                { "Sultan", "sultan" },
                { "Super Diamond", "superd" },
                { "Surano", "surano" },
                { "Surfer", "surfer" },
                { "Surfer (Rusty)", "surfer2" },
                { "Surge", "surge" },
                { "Tailgater", "tailgater" },
                { "Tornado", "tornado" },
                { "Tornado (Convertible)", "tornado2" },
                { "Tornado (Rusty)", "tornado3" },
                { "Tornado (Mariachi)", "tornado4" },
                { "Vacca", "vacca" },
                { "Vigero", "vigero" },
                { "Voltic", "voltic" },
                { "Voodoo", "voodoo2" },
                { "Washington", "washington" },
                { "Youga", "youga" },
                { "Zion XS", "zion" },
                { "Zion (Convertible)", "zion2" },
                { "Bifta", "bifta" },
                { "Jester", "jester" },
                { "Turismo R", "turismor" },
                { "Alpha", "alpha" },
                { "Massacro", "massacro" },
                { "Zentorno", "zentorno" },
                { "Huntley", "huntley" },
                { "Warrener", "warrener" },
                { "Blade", "blade" },
                { "Glendale", "glendale" },
                { "Pigalle", "pigalle" },
                { "Coquette (Classic)", "coquette2" },
                { "Furore GT", "furoregt" },
                { "Massacro (Race)", "massacro2" },
                { "Ratloader (Truck)", "ratloader2" },
                { "Casco", "casco" },
                { "Boxville (Post OP)", "boxville4" },
                { "Gang Burrito (No Livery)", "gburrito2" },
                { "Kuruma", "kuruma" },
                { "Kuruma (Armored)", "kuruma2" },
                { "Luxor (Gold)", "luxor2" },
                { "Osiris", "osiris" },
                { "Virgo", "virgo" },
                { "Windsor", "windsor" },
                { "Coquette (Blackfin)", "coquette3" },
                { "T20", "t20" },
                { "Chino", "chino"},
                { "Dukes", "dukes"},
                { "Buffalo (Sprunk)", "buffalo3"},
                { "Dominator (Pisswasser)", "dominator2"},
                { "Gauntlet (Redwood)", "gauntlet2"},
                { "Stalion", "stalion"},
                { "Stalion (Burger Shot)", "stalion2"},
                { "Blista (Compact)", "blista2"},
                { "Blista (Go Go Monkey)", "blista3"},
            };
            // A new table is returned on each call, so a caller that keeps it holds its own
            // instance of the 186 pairs, independent of other callers.
            return carrosHash;
        }


        /// <summary>
        /// Returns 24 entries. "Flatbed" here maps to flatbed, while TrailersHash uses the same
        /// label for trflat, so a label alone does not identify an entry across categories.
        /// </summary>
        public static Hashtable CaminhoesHash()
        {

            // The last entries are not in alphabetical order (mule3 and barracks3 follow
            // utillitruck3). This does not affect lookups, since the table hashes its keys and
            // ignores insertion order.
            Hashtable caminhoesHash = new Hashtable
            {
                { "Barracks (With Backcover)", "barracks" },
                { "Barracks (Semi)", "barracks2" },
                { "Benson", "benson" },
                { "Biff", "biff" },
                { "Flatbed", "flatbed" },
                { "Hauler", "hauler" },
                { "Mixer", "mixer" },
                { "Mixer (Wheels On Back)", "mixer2" },
                { "Mule", "mule" },
                { "Mule (Drop Down Trunk)", "mule2" },
                { "Packer", "packer" },
                { "Pounder", "pounder" },
                { "Phantom", "phantom" },
                { "Rubble", "rubble" },
                { "Scrap", "scrap" },
                { "Skiver (6-Wheeler)", "tiptruck" },
                { "Skiver (10-Wheeler)", "tiptruck2" },
                { "Towtruck (Large)", "towtruck" },
                { "Towtruck (Small)", "towtruck2" },
                { "Utility", "utillitruck" },
                { "Utility 2", "utillitruck2" },
                { "Utility 3", "utillitruck3" },
                { "Mule (No Livery)", "mule3" },
                { "Barracks (New Cover)", "barracks3" },
            };
            return caminhoesHash;
        }


        /// <summary>
        /// Returns 37 entries. Some values here are variants of identifiers kept in other tables,
        /// so one base identifier can be split across categories.
        /// </summary>
        public static Hashtable EspeciaisHash()
        {

            // For example, "Jester (Race)" maps to jester2 here while CarrosHash maps "Jester" to
            // jester. Likewise "Dune (Spacedocker)" maps to dune2 here, and "Dune" maps to dune
            // there.
            Hashtable especiaisHash = new Hashtable
            {
                { "Blazer (Hotrod)", "blazer3" },
                { "Blimp", "blimp" },
                { "Cutter", "cutter" },
                { "Dune (Spacedocker)", "dune2" },
                { "Handler", "handler" },
                { "Hotknife", "hotknife" },
                { "JB700", "jb700" },
                { "Peyote", "peyote" },
                { "Rat Loader", "ratloader" },
                { "Rhino", "rhino" },
                { "Riot", "riot" },
                { "Ripley", "ripley" },
                { "Romero", "romero" },
                { "Clown Van", "speedo2" },
                { "Stretch (Limo)", "stretch" },
                { "Tourbus (Vinewood)", "tourbus" },
                { "Tractor", "tractor" },
                { "Z-Type", "ztype" },
                { "Kalahari", "kalahari" },
                { "Paradise", "paradise" },
                { "B-Type (Roosevelt)", "btype" },
                { "Rhapsody", "rhapsody" },
                { "Panto", "panto" },
                { "Dubsta 6x6", "dubsta3" },
                { "Monster (The Liberator)", "monster" },
                { "Jester (Race)", "jester2" },
                { "Slamvan", "slamvan" },
                { "Insurgent (Gun)", "insurgent" },
                { "Insurgent (Transport)", "insurgent2" },
                { "Technical", "technical" },
                { "Guardian", "guardian" },
                { "Slamvan (Lost)", "slamvan2" },
                { "Stirling GT", "feltzer3" },
                { "Brawler", "brawler" },
                { "Dukes (Death)", "dukes2" },
                { "Marshall", "marshall" },
                { "Blimp (Xero)", "blimp2" },
            };
            return especiaisHash;
        }


        /// <summary>
        /// Returns 15 entries, contributing 15 to the NumVeiculos total.
        /// </summary>
        public static Hashtable HeliHash()
        {

            // "Police/Hospital Maverick" is a single key, so a lookup needs that exact string,
            // including the slash and the case of each letter.
            Hashtable heliHash = new Hashtable
            {
                { "Annihilator", "annihilator" },
                { "Buzzard", "buzzard" },
                { "Buzzard (Gunless / Transport)", "buzzard2" },
                { "Cargobob", "cargobob" },
                { "Cargobob (Medical)", "cargobob2" },
                { "Cargobob (Trevor)", "cargobob3" },
                { "Frogger", "frogger" },
                { "Frogger (Trevor)", "frogger2" },
                { "Maverick", "maverick" },
                { "Police/Hospital Maverick", "polmav" },
                { "Skylift", "skylift" },
                { "Swift", "swift" },
                { "Savage", "savage" },
                { "Valkyrie", "valkyrie" },
                { "Swift (Gold)", "swift2" },
            };
            return heliHash;
        }


        /// <summary>
        /// Returns 25 entries, contributing 25 to the NumVeiculos total.
        /// </summary>
        public static Hashtable MotosHash()
        {

            // Here too a label's plain name may map to a numbered value: "Faggio" maps to faggio2
            // and "Double" to double. Only the table, not the label text, gives the value.
            Hashtable motosHash = new Hashtable
            {
                { "Akuma", "akuma" },
                { "Bagger", "bagger" },
                { "Bati", "bati" },
                { "Bati (Livery)", "bati2" },
                { "Blazer", "blazer" },
                { "Blazer (Lifeguard)", "blazer2" },
                { "Carbonrs", "carbonrs" },
                { "Daemon", "daemon" },
                { "Double", "double" },
                { "Faggio", "faggio2" },
                { "Hexer", "hexer" },
                { "Nemesis", "nemesis" },
                { "PCJ 600", "pcj" },
                { "Police Bike", "policeb" },
                { "Ruffian", "ruffian" },
                { "Sanchez", "sanchez" },
                { "Sanchez (Paint)", "sanchez2" },
                { "Vader", "vader" },
                { "Thrust", "thrust" },
                { "Sovereign", "sovereign" },
                { "Innovation", "innovation" },
                { "Hakuchou", "hakuchou" },
                { "Enduro", "enduro" },
                { "Lectro", "lectro" },
                { "Vindicator", "vindicator" },
            };
            return motosHash;
        }


        /// <summary>
        /// Returns 5 entries, the smallest table, contributing 5 to the NumVeiculos total.
        /// </summary>
        public static Hashtable OnibusHash()
        {

            Hashtable onibusHash = new Hashtable
            {
                { "Airport Bus", "airbus" },
                { "Bus", "bus" },
                { "Coach", "coach" },
                { "Prison Bus", "pbus" },
                { "Rental", "rentalbus" },
            };
            return onibusHash;
        }


        /// <summary>
        /// Returns 26 entries. "Marquis" maps to tr3 here, while BarcosHash maps the same label to
        /// marquis, so the value a caller gets depends on which table it consults.
        /// </summary>
        public static Hashtable TrailersHash()
        {

            // Labels may contain commas, slashes and ampersands, as in "Up & Atom, Cluckinbell,
            // Piswasser". Any code that splits, parses or escapes labels has to handle those
            // characters.
            Hashtable trailersHash = new Hashtable
            {
                { "Army (Flatbed)", "armytrailer" },
                { "Army (Flatbed With Cutter)", "armytrailer2" },
                { "Army Tank", "armytanker" },
                { "Bale", "baletrailer" },
                { "Boat", "boattrailer" },
                { "Dock (Shipping Container)", "docktrailer" },
                { "Freight (Train Well Car)", "freightcar" },
                { "Freight (Train Container)", "freightcont1" },
                { "Freight (Train Container Livery)", "freightcont2" },
                { "Freight (Train Flatbed)", "freighttrailer" },
                { "Grain", "graintrailer" },
                { "Prop Trailer", "proptrailer" },
                { "Tanker (Truck)", "tanker" },
                { "Tanker (Train)", "tankercar" },
                { "Car Carrier", "tr2" },
                { "Marquis", "tr3" },
                { "Super Car Carrier", "tr4" },
                { "Log", "trailerlogs" },
                { "Metal/Tarp Covered", "trailers" },
                { "Up & Atom, Cluckinbell, Piswasser", "trailers2" },
                { "Biggoods", "trailers3" },
                { "Rake Farm", "raketrailer" },
                { "Small Construction", "trailersmall" },
                { "Flatbed", "trflat" },
                { "Fame or Shame", "tvtrailer" },
                { "Tanker (No Livery)", "tanker2" },
            };
            return trailersHash;
        }


        /// <summary>
        /// Returns 19 entries with 19 distinct labels but only 18 distinct values.
        /// </summary>
        public static Hashtable VariadosHash()
        {

            // Keys must be unique but values need not be: "Caddy (Prolaps)" and "Caddy (Old)" both
            // map to caddy. Reversing this table into value-to-label form with Add would throw on
            // the second of them.
            Hashtable variadosHash = new Hashtable
            {
                { "Ambulance", "ambulance" },
                { "Airport (FlyUS)", "airtug" },
                { "Bulldozer", "bulldozer" },
                { "Cablecar", "cablecar" },
                { "Caddy (Prolaps)", "caddy" },
                { "Caddy (Old)", "caddy" },
                { "Docktug", "docktug" },
                { "Dump", "dump" },
                { "Fire Truck", "firetruk" },
                { "Forklift", "forklift" },
                { "Freight (Train)", "freight" },
                { "Metro Train", "metrotrain" },
                { "Mower", "mower" },
                { "Taco", "taco" },
                { "Taxi", "taxi" },
                { "Tractor Farm", "tractor2" },
                { "Tractor Snowy", "tractor3" },
                { "Trash", "trash" },
                { "Trash (Rusty Back)", "trash2" },
            };
            // Like every builder here, this returns the table it just made, so changes a caller
            // makes to it never reach another caller or a later call.
            return variadosHash;
        }

        

        /// <summary>
        /// Counts labels rather than distinct values. The two labels that share caddy count as two,
        /// and labels repeated across tables, such as "Marquis" and "Flatbed", count once per
        /// table.
        /// </summary>
        public static int NumVeiculos()
        {
            // Builds all eleven tables only to read each Count, then drops them. With the lists as
            // written, the sum is 17 + 15 + 7 + 186 + 24 + 37 + 15 + 25 + 5 + 26 + 19 = 376. Each
            // call repeats every allocation and insertion, so a caller that needs the number often
            // can store it once. Adding or removing a pair in any builder changes the result by
            // one, with no other update needed.
            return AvioesHash().Count + BarcosHash().Count + BicicletasHash().Count + CarrosHash().Count + CaminhoesHash().Count + EspeciaisHash().Count + HeliHash().Count + MotosHash().Count + OnibusHash().Count + TrailersHash().Count + VariadosHash().Count;
        }





    }

}
