/*
 * Builds a sample save game with one day and one night state, writes it to a file with
 * protobuf-net, reads it back and prints a short summary. The second state carries a unit, an
 * ability cast and a worm-kill record, so the file covers nested messages and lists. The last line
 * prints the state counts of the loaded save after Copy and after CopyAllButGameStates.
 */
using System;
using System.IO;
using ProtoBuf;
using ProtoClasses;

namespace SaveGameExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first command-line argument names the output file; with no arguments the file is
            // save.bin in the working directory, and File.Create below overwrites any existing
            // file.
            string path = args.Length > 0 ? args[0] : "save.bin";

            SaveGameProto save = new SaveGameProto();
            save.m_buildID = "1.0.42";
            save.m_levelName = "Level03";

            // Only gold is set here, so every other field of this state keeps its constructor
            // value.
            GameStateProto day = new GameStateProto();
            day.m_gold = 150;
            save.m_gameStates.Add(day);

            GameStateProto night = new GameStateProto();
            night.m_isDay = false;
            night.m_gold = 80;
            SavedUnitDataProto unit = new SavedUnitDataProto();
            unit.m_unitID = "strawberryTower";
            unit.m_unitTag = 12;
            night.m_units.Add(unit);
            AbilityCastDataProto cast = new AbilityCastDataProto();
            // The caster tag is set to 12, the same value as the unit's tag above.
            cast.m_casterUnitTag = 12;
            night.m_abilitiesCast.Add(cast);
            // The collection object is created before wormKillData is reached through it on the
            // next lines.
            night.m_dataCollection = new DataCollectionProto();
            WormKillDataProto wormKill = new WormKillDataProto();
            wormKill.night = 1;
            wormKill.killed = 14;
            night.m_dataCollection.wormKillData.Add(wormKill);
            save.m_gameStates.Add(night);

            // The write stream is disposed before the file is opened for reading, so its data is
            // flushed and its handle released first.
            using (FileStream file = File.Create(path))
            {
                Serializer.Serialize(file, save);
            }
            SaveGameProto loaded;
            using (FileStream file = File.OpenRead(path))
            {
                loaded = Serializer.Deserialize<SaveGameProto>(file);
            }

            Console.WriteLine("level " + loaded.m_levelName + ", " + loaded.m_gameStates.Count + " states");
            foreach (GameStateProto state in loaded.m_gameStates)
            {
                Console.WriteLine("  day: " + state.m_isDay + ", gold: " + state.m_gold + ", units: " + state.m_units.Count);
            }
            Console.WriteLine("Copy(): " + loaded.Copy().m_gameStates.Count + " states, CopyAllButGameStates(): "
                + loaded.CopyAllButGameStates().m_gameStates.Count + " states");
        }
    }
}
