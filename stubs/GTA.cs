// Stand-in for GTA V and the ScriptHookVDotNet v2 scripting API (namespaces GTA, GTA.Math,
// GTA.Native): only the members that src/ calls. The world is a list of vehicles around one
// player; what the game would show on screen is printed as one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        internal void RaiseKeyDown(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
        }

        internal void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }

    public static class UI
    {
        public static void Notify(string message, bool blinking = false)
        {
            Console.WriteLine("[notify] " + message);
        }

        public static void ShowSubtitle(string message)
        {
            Console.WriteLine("[subtitle] " + message);
        }
    }

    public static class Game
    {
        public static Player Player { get; internal set; }

        // The on-screen keyboard: the next line typed on standard input.
        public static string GetUserInput(int maxLength)
        {
            string line = Console.In.ReadLine() ?? "";
            return line.Length > maxLength ? line.Substring(0, maxLength) : line;
        }
    }

    public sealed class Player
    {
        public Ped Character { get; } = new Ped();
    }

    public enum VehicleSeat
    {
        Driver = -1
    }

    public sealed class Ped
    {
        // Stands at this point, facing +Y.
        public Vector3 Position { get; } = new Vector3(100f, 200f, 30f);

        public Vector3 GetOffsetInWorldCoords(Vector3 offset)
        {
            return new Vector3(Position.X + offset.X, Position.Y + offset.Y, Position.Z + offset.Z);
        }

        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            Console.WriteLine("[world] player seated in " + vehicle + " as " + seat);
        }
    }

    public sealed class Vehicle
    {
        internal readonly Vector3 Position;
        readonly string model;

        internal Vehicle(string model, Vector3 position)
        {
            this.model = model;
            Position = position;
        }

        public string NumberPlate
        {
            set { Console.WriteLine("[world] " + this + " plate " + value); }
        }

        public bool Exists()
        {
            return World.Vehicles.Contains(this);
        }

        public void Delete()
        {
            World.Vehicles.Remove(this);
            Console.WriteLine("[world] " + this + " deleted");
        }

        public void MarkAsNoLongerNeeded()
        {
        }

        public override string ToString()
        {
            return model + " at " + Position;
        }
    }

    public static class World
    {
        internal static List<Vehicle> Vehicles = new List<Vehicle>();

        public static Vehicle[] GetNearbyVehicles(Vector3 position, float radius)
        {
            return Vehicles.Where(v => v.Position.DistanceTo(position) <= radius).ToArray();
        }

        public static Vehicle GetClosestVehicle(Vector3 position, float radius)
        {
            return GetNearbyVehicles(position, radius).OrderBy(v => v.Position.DistanceTo(position)).FirstOrDefault();
        }

        // Like the game, gives null for a model that is not loaded.
        public static Vehicle CreateVehicle(Model model, Vector3 position)
        {
            if (!model.IsLoaded) return null;
            Vehicle vehicle = new Vehicle(model.ToString(), position);
            Vehicles.Add(vehicle);
            Console.WriteLine("[world] " + vehicle + " created");
            return vehicle;
        }
    }

    public sealed class Model
    {
        readonly string name;
        readonly string kind;

        public Model(string name)
        {
            this.name = name;
            ModelTable.Kinds.TryGetValue(name, out kind);
        }

        public bool IsInCdImage => kind != null;
        public bool IsValid => kind != null;
        public bool IsCar => kind == "car";
        public bool IsLoaded => ModelTable.Loaded.Contains(name);

        public bool Request(int timeout)
        {
            if (IsValid && ModelTable.LoadTime <= timeout) ModelTable.Loaded.Add(name);
            return IsLoaded;
        }

        public override string ToString()
        {
            return name;
        }
    }
}

namespace GTA.Math
{
    public struct Vector3
    {
        internal float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal float DistanceTo(Vector3 other)
        {
            return (float)System.Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));
        }

        public override string ToString()
        {
            return "X:" + X + " Y:" + Y + " Z:" + Z;
        }
    }
}

namespace GTA.Native
{
    // The models that the stand-in game holds: stubs/models.txt, one "model kind" a line.
    // Names are matched without regard to case, as the game hashes them.
    internal static class ModelTable
    {
        internal static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal static readonly HashSet<string> Loaded = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        // How long a model takes to load, in ms; a test may make it longer than a script waits.
        internal static int LoadTime;

        static ModelTable()
        {
            using (StreamReader reader = new StreamReader(typeof(ModelTable).Assembly.GetManifestResourceStream("models.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 2) Kinds[parts[0]] = parts[1];
                }
            }
        }
    }
}
