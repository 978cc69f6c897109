/*
 * Defines the protobuf-net contracts for a saved game. A SaveGameProto holds header strings, a
 * session id and a list of GameStateProto snapshots. Each snapshot holds counters, saved units,
 * ability casts and an optional DataCollectionProto of per-night and per-day statistics. Every
 * class has a hand-written Copy that builds a new object, assigns members one by one and calls the
 * nested Copy for each child object, so a copy shares no mutable object with its source. Strings
 * are assigned directly, which is enough because they are immutable.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoClasses
{
    /// <summary>
    /// Tallies of fired abilities tagged with a night number. All defaults are zero, so no member
    /// needs IsRequired.
    /// </summary>
    [ProtoContract()]
    public class AbilityUsageDataProto
    {
        [ProtoMember(1)]
        public int night;
        [ProtoMember(2)]
        public int strawberryFired;
        [ProtoMember(3)]
        public int frostingFired;
        [ProtoMember(4)]
        public int watermelonFired;
        [ProtoMember(5)]
        public int cleaverFired;
        [ProtoMember(6)]
        public int carrotFired;
        [ProtoMember(7)]
        public int rollingPinFired;

        public AbilityUsageDataProto()
        {
            night = 0;
            strawberryFired = 0;
            frostingFired = 0;
            watermelonFired = 0;
            cleaverFired = 0;
            carrotFired = 0;
            rollingPinFired = 0;
        }

        /// <summary>
        /// Copies each field by value. A member added to the class must also be added here, or
        /// copies will silently carry the constructor's default for it.
        /// </summary>
        public AbilityUsageDataProto Copy()
        {
            AbilityUsageDataProto dataCopy = new AbilityUsageDataProto();
            dataCopy.night = night;
            dataCopy.strawberryFired = strawberryFired;
            dataCopy.frostingFired = frostingFired;
            dataCopy.watermelonFired = watermelonFired;
            dataCopy.cleaverFired = cleaverFired;
            dataCopy.carrotFired = carrotFired;
            dataCopy.rollingPinFired = rollingPinFired;
            return dataCopy;
        }
    }

    /// <summary>
    /// DataCollectionProto holds a single instance of this, not a list, so these totals cover the
    /// whole collection.
    /// </summary>
    [ProtoContract()]
    public class ResourceUsageDataProto
    {
        [ProtoMember(1)]
        public int wallCount;
        [ProtoMember(2)]
        public int strawberryCount;
        [ProtoMember(3)]
        public int frostingCount;
        [ProtoMember(4)]
        public int watermelonCount;
        [ProtoMember(5)]
        public int cleaverCount;
        [ProtoMember(6)]
        public int carrotCount;
        [ProtoMember(7)]
        public int rollingPinCount;
        [ProtoMember(8)]
        public int harvestCount;
        [ProtoMember(9)]
        public int upgradeCount;
        [ProtoMember(10)]
        public int unusedEggs;
        [ProtoMember(11)]
        public int unusedWheat;
        [ProtoMember(12)]
        public int unusedSpice;

        public ResourceUsageDataProto()
        {
            wallCount = 0;
            strawberryCount = 0;
            frostingCount = 0;
            watermelonCount = 0;
            cleaverCount = 0;
            carrotCount = 0;
            rollingPinCount = 0;
            harvestCount = 0;
            upgradeCount = 0;
            unusedEggs = 0;
            unusedWheat = 0;
            unusedSpice = 0;
        }

        /// <summary>
        /// Field-by-field copy of all twelve counters. Every member is an int, so the result shares
        /// nothing with the source.
        /// </summary>
        public ResourceUsageDataProto Copy()
        {
            ResourceUsageDataProto dataCopy = new ResourceUsageDataProto();
            dataCopy.wallCount = wallCount;
            dataCopy.strawberryCount = strawberryCount;
            dataCopy.frostingCount = frostingCount;
            dataCopy.watermelonCount = watermelonCount;
            dataCopy.cleaverCount = cleaverCount;
            dataCopy.carrotCount = carrotCount;
            dataCopy.rollingPinCount = rollingPinCount;
            dataCopy.harvestCount = harvestCount;
            dataCopy.upgradeCount = upgradeCount;
            dataCopy.unusedEggs = unusedEggs;
            dataCopy.unusedWheat = unusedWheat;
            dataCopy.unusedSpice = unusedSpice;
            return dataCopy;
        }
    }

    [ProtoContract()]
    public class UpgradePickDataProto
    {
        [ProtoMember(1)]
        public int day;
        [ProtoMember(2)]
        public string upgradeName;

        public UpgradePickDataProto()
        {
            day = 0;
            upgradeName = "";
        }

        /// <summary>
        /// upgradeName is shared with the source, which is harmless because strings cannot be
        /// changed in place.
        /// </summary>
        public UpgradePickDataProto Copy()
        {
            UpgradePickDataProto dataCopy = new UpgradePickDataProto();
            dataCopy.day = day;
            dataCopy.upgradeName = upgradeName;
            return dataCopy;
        }
    }

    [ProtoContract()]
    public class WormKillDataProto
    {
        [ProtoMember(1)]
        public int night;
        [ProtoMember(2)]
        public int killed;

        public WormKillDataProto()
        {
            night = 0;
            killed = 0;
        }

        /// <summary>
        /// Both members are ints, so this plain copy is already independent of the source.
        /// </summary>
        public WormKillDataProto Copy()
        {
            WormKillDataProto dataCopy = new WormKillDataProto();
            dataCopy.night = night;
            dataCopy.killed = killed;
            return dataCopy;
        }
    }

    [ProtoContract()]
    public class FailureDataProto
    {
        [ProtoMember(1)]
        public int night;
        [ProtoMember(2)]
        public int victoryLevel;
        [ProtoMember(3)]
        public string creep;
        [ProtoMember(4)]
        public int creepHP;

        public FailureDataProto()
        {
            night = 0;
            victoryLevel = 0;
            creep = "";
            creepHP = 0;
        }

        /// <summary>
        /// creep is assigned by reference like other strings here; the three ints are copied by
        /// value.
        /// </summary>
        public FailureDataProto Copy()
        {
            FailureDataProto dataCopy = new FailureDataProto();
            dataCopy.night = night;
            dataCopy.victoryLevel = victoryLevel;
            dataCopy.creep = creep;
            dataCopy.creepHP = creepHP;
            return dataCopy;
        }
    }

    /// <summary>
    /// [ProtoContract] without parentheses is the same attribute with no arguments as the other
    /// classes use.
    /// </summary>
    [ProtoContract]
    public class PerfDataProto
    {
        [ProtoMember(1)]
        public int night;
        [ProtoMember(2)]
        public int frameCount;
        [ProtoMember(3)]
        public double avgDeltaTimeMS;

        public PerfDataProto()
        {
            night = 0;
            frameCount = 0;
            avgDeltaTimeMS = 0;
        }

        /// <summary>
        /// avgDeltaTimeMS is copied as stored. Nothing here recomputes it from frameCount.
        /// </summary>
        public PerfDataProto Copy()
        {
            PerfDataProto dataCopy = new PerfDataProto();
            dataCopy.night = night;
            dataCopy.frameCount = frameCount;
            dataCopy.avgDeltaTimeMS = avgDeltaTimeMS;
            return dataCopy;
        }
    }

    /// <summary>
    /// All five lists and the resource tally are created by the constructor. Callers can therefore
    /// Add records without null checks, and Copy can iterate without guarding.
    /// </summary>
    [ProtoContract()]
    public class DataCollectionProto
    {
        [ProtoMember(1)]
        public List<AbilityUsageDataProto> abilityUsageData;
        [ProtoMember(2)]
        public ResourceUsageDataProto resourceUsageData;
        [ProtoMember(3)]
        public List<UpgradePickDataProto> upgradePickData;
        [ProtoMember(4)]
        public List<WormKillDataProto> wormKillData;
        [ProtoMember(5)]
        public List<FailureDataProto> failureData;
        [ProtoMember(6)]
        public List<PerfDataProto> perfData;

        public DataCollectionProto()
        {
            abilityUsageData = new List<AbilityUsageDataProto>();
            resourceUsageData = new ResourceUsageDataProto();
            upgradePickData = new List<UpgradePickDataProto>();
            wormKillData = new List<WormKillDataProto>();
            failureData = new List<FailureDataProto>();
            perfData = new List<PerfDataProto>();
        }
        /// <summary>
        /// Deep copy. Each element is copied through its own Copy into the fresh lists made by the
        /// constructor, and resourceUsageData replaces the constructor's instance. The source lists
        /// and resourceUsageData must be non-null. The constructor and protobuf-net reads leave
        /// them non-null unless a caller assigns null.
        /// </summary>
        public DataCollectionProto Copy()
        {
            DataCollectionProto dataCopy = new DataCollectionProto();

            for (int i = 0; i < abilityUsageData.Count; i++)
            {
                dataCopy.abilityUsageData.Add(abilityUsageData[i].Copy());
            }
            dataCopy.resourceUsageData = resourceUsageData.Copy();
            for (int i = 0; i < upgradePickData.Count; i++)
            {
                dataCopy.upgradePickData.Add(upgradePickData[i].Copy());
            }
            for (int i = 0; i < wormKillData.Count; i++)
            {
                dataCopy.wormKillData.Add(wormKillData[i].Copy());
            }
            for (int i = 0; i < failureData.Count; i++)
            {
                dataCopy.failureData.Add(failureData[i].Copy());
            }
            for (int i = 0; i < perfData.Count; i++)
            {
                dataCopy.perfData.Add(perfData[i].Copy());
            }
            return dataCopy;
        }
    }

    [ProtoContract()]
    public class SavedUnitDataProto
    {
        [ProtoMember(1)]
        public string m_unitID;
        [ProtoMember(2)]
        public int m_unitTag;
        [ProtoMember(3)]
        public List<string> m_unitUpgrades;
        [ProtoMember(4)]
        public int m_unitHP;
        [ProtoMember(5)]
        public float m_unitPositionX;
        [ProtoMember(6)]
        public float m_unitPositionY;
        [ProtoMember(7)]
        public float m_unitFacingX;
        [ProtoMember(8)]
        public float m_unitFacingY;
        [ProtoMember(9)]
        public int m_breakableState;
        [ProtoMember(10)]
        public int m_workerJob;
        [ProtoMember(11)]
        public int m_unitTagThisRollingPinIsAttachedTo;

        /// <summary>
        /// Every default is zero, false or empty, so no member needs IsRequired; omitted values
        /// read back unchanged.
        /// </summary>
        public SavedUnitDataProto()
        {
            m_unitID = "";
            m_unitTag = 0;
            m_unitUpgrades = new List<string>();
            m_unitHP = 0;
            m_unitPositionX = 0.0f;
            m_unitPositionY = 0.0f;
            m_unitFacingX = 0.0f;
            m_unitFacingY = 0.0f;
            m_breakableState = 0;
            m_workerJob = 0;
            m_unitTagThisRollingPinIsAttachedTo = 0;
        }


        /// <summary>
        /// m_unitUpgrades is rebuilt element by element into the list the constructor made. Adding
        /// or removing upgrades on the copy therefore leaves the source's list untouched.
        /// </summary>
        public SavedUnitDataProto Copy()
        {
            SavedUnitDataProto unitCopy = new SavedUnitDataProto();
            unitCopy.m_unitID = m_unitID;
            unitCopy.m_unitTag = m_unitTag;
            for (int i = 0; i < m_unitUpgrades.Count; i++)
            {
                unitCopy.m_unitUpgrades.Add(m_unitUpgrades[i]);
            }
            unitCopy.m_unitHP = m_unitHP;
            unitCopy.m_unitPositionX = m_unitPositionX;
            unitCopy.m_unitPositionY = m_unitPositionY;
            unitCopy.m_unitFacingX = m_unitFacingX;
            unitCopy.m_unitFacingY = m_unitFacingY;
            unitCopy.m_breakableState = m_breakableState;
            unitCopy.m_workerJob = m_workerJob;
            unitCopy.m_unitTagThisRollingPinIsAttachedTo = m_unitTagThisRollingPinIsAttachedTo;
            return unitCopy;
    }
    }

    [ProtoContract()]
    public class AbilityCastDataProto
    {
        [ProtoMember(1)]
        public int m_castStartGameLoop;
        [ProtoMember(2, IsRequired = true)]
        public int m_casterUnitTag;
        [ProtoMember(3, IsRequired = true)]
        public int m_targetUnitTag;
        [ProtoMember(4)]
        public float m_targetPointX;
        [ProtoMember(5)]
        public float m_targetPointY;

        /// <summary>
        /// Both unit tags default to -1 and are IsRequired. protobuf-net omits zero values, so a
        /// real tag of 0 written as nothing would otherwise read back as -1.
        /// </summary>
        public AbilityCastDataProto()
        {
            m_castStartGameLoop = 0;
            m_casterUnitTag = -1;
            m_targetUnitTag = -1;
            m_targetPointX = 0.0f;
            m_targetPointY = 0.0f;
        }

        public AbilityCastDataProto Copy()
        {
            AbilityCastDataProto castCopy = new AbilityCastDataProto();
            castCopy.m_castStartGameLoop = m_castStartGameLoop;
            castCopy.m_casterUnitTag = m_casterUnitTag;
            castCopy.m_targetUnitTag = m_targetUnitTag;
            castCopy.m_targetPointX = m_targetPointX;
            castCopy.m_targetPointY = m_targetPointY;
            return castCopy;
        }
    }

    [ProtoContract()]
    public class GameStateProto
    {
        /// <summary>
        /// m_isDay defaults to true and is IsRequired, so a false value is always written rather
        /// than omitted and then restored to true on read.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public bool m_isDay;
        [ProtoMember(2)] public int m_currentDay;
        [ProtoMember(3)] public int m_victoryLevel;
        [ProtoMember(4)] public int m_untouchedSlices;
        [ProtoMember(5)] public int m_spiceCollected;
        [ProtoMember(6)] public DataCollectionProto m_dataCollection;
        [ProtoMember(7)] public int m_workers;
        [ProtoMember(8)] public int m_gold;
        [ProtoMember(9)] public int m_upgradium;
        [ProtoMember(10)] public int m_unitSpawnCounter;
        [ProtoMember(11)] public List<SavedUnitDataProto> m_units;
        [ProtoMember(12)] public List<AbilityCastDataProto> m_abilitiesCast;
        [ProtoMember(13)] public float m_timeElapsed;

        public GameStateProto()
        {
            m_isDay = true;
            m_currentDay = 0;
            m_victoryLevel = 0;
            m_untouchedSlices = 0;
            m_spiceCollected = 0;
            // Unlike the other reference members, this is left null. protobuf-net writes nothing
            // for a null member, so it also reads back null when absent, and Copy checks for that.
            m_dataCollection = null;
            m_workers = 0;
            m_gold = 0;
            m_upgradium = 0;
            m_unitSpawnCounter = 0;
            m_units = new List<SavedUnitDataProto>();
            m_abilitiesCast = new List<AbilityCastDataProto>();
            m_timeElapsed = 0.0f;
        }

        /// <summary>
        /// Deep copy. Units and ability casts go into the copy's own lists through their Copy
        /// methods, and the data collection is copied only when present. For example, a state with
        /// two units and no data collection yields two new SavedUnitDataProto objects and a null
        /// m_dataCollection.
        /// </summary>
        public GameStateProto Copy()
        {
            GameStateProto stateCopy = new GameStateProto();
            stateCopy.m_isDay = m_isDay;
            stateCopy.m_currentDay = m_currentDay;
            stateCopy.m_victoryLevel = m_victoryLevel;
            stateCopy.m_untouchedSlices = m_untouchedSlices;
            stateCopy.m_spiceCollected = m_spiceCollected;
            stateCopy.m_dataCollection = m_dataCollection != null ? m_dataCollection.Copy() : null;
            stateCopy.m_workers = m_workers;
            stateCopy.m_gold = m_gold;
            stateCopy.m_upgradium = m_upgradium;
            stateCopy.m_unitSpawnCounter = m_unitSpawnCounter;
            for (int i = 0; i < m_units.Count; i++)
            {
                stateCopy.m_units.Add(m_units[i].Copy());
            }
            for (int i = 0; i < m_abilitiesCast.Count; i++)
            {
                stateCopy.m_abilitiesCast.Add(m_abilitiesCast[i].Copy());
            }
            stateCopy.m_timeElapsed = m_timeElapsed;
            return stateCopy;
        }
    }

    [ProtoContract()]
    public class SaveGameProto
    {
        [ProtoMember(1)]  public string m_buildID;
        [ProtoMember(2)]  public string m_saveTimestamp;
        [ProtoMember(3)]  public string m_levelName;
        /// <summary>
        /// -1 is the default. IsRequired keeps a stored 0 from being omitted and read back as -1,
        /// as with the other non-zero defaults in these contracts.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]  public int m_playSessionDataID;

        [ProtoMember(5)]  public List<GameStateProto> m_gameStates;
        /// <summary>
        /// These two strings are copied verbatim by CopyAllButGameStates. No code in these classes
        /// computes or checks them.
        /// </summary>
        [ProtoMember(6)]  public string m_signedChecksum;
        [ProtoMember(7)]  public string m_signingIV;

        [ProtoMember(8)]  public int m_layoutVersionNumber;


        public SaveGameProto()
        {
            m_buildID = "";
            m_saveTimestamp = "";
            m_levelName = "";
            m_playSessionDataID = -1;

            m_gameStates = new List<GameStateProto>();
            m_signedChecksum = "";
            m_signingIV = "";

            m_layoutVersionNumber = 0;
        }

        /// <summary>
        /// Works in two steps. CopyAllButGameStates first copies every other member and leaves the
        /// new object's m_gameStates empty; each state is then deep-copied into it in order. For
        /// example, three stored states yield three new GameStateProto objects in the same order.
        /// </summary>
        public SaveGameProto Copy()
        {
            SaveGameProto copyProto = CopyAllButGameStates();

            for (int i = 0; i < m_gameStates.Count; i++)
            {
                copyProto.m_gameStates.Add(m_gameStates[i].Copy());
            }
            return copyProto;
        }

        /// <summary>
        /// Returns a copy whose m_gameStates is the constructor's empty list. Copy depends on this,
        /// so any new member other than the states must be assigned here, or both copy methods drop
        /// it.
        /// </summary>
        public SaveGameProto CopyAllButGameStates()
        {
            SaveGameProto copyProto = new SaveGameProto();
            copyProto.m_buildID = m_buildID;
            copyProto.m_saveTimestamp = m_saveTimestamp;
            copyProto.m_levelName = m_levelName;
            copyProto.m_playSessionDataID = m_playSessionDataID;
            copyProto.m_signedChecksum = m_signedChecksum;
            copyProto.m_signingIV = m_signingIV;
            copyProto.m_layoutVersionNumber = m_layoutVersionNumber;
            return copyProto;
        }
    }
}
