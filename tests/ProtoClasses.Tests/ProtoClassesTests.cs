/*
 * Round-trips the persisted protobuf-net messages through memory and checks the save game's two
 * copy methods. RoundTrip serializes a message to a MemoryStream, rewinds it and deserializes a
 * new instance. Assert.Equivalent with strict: true then compares the public members of the result
 * against the input, recursively. BuildSaveGame returns a new, fully populated save on each call,
 * so a test can change one instance and compare it against a fresh one.
 */
using System;
using System.IO;
using ProtoBuf;
using Xunit;

namespace ProtoClasses.Tests
{
    public class ProtoClassesTests
    {
        static T RoundTrip<T>(T message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                // Serialize leaves the position at the end of the stream, and reading from there
                // would find no bytes, so the stream is rewound first.
                stream.Position = 0;
                return Serializer.Deserialize<T>(stream);
            }
        }

        // Every value differs from its constructor's default, so a lost field or copy line shows.
        static SaveGameProto BuildSaveGame()
        {
            DataCollectionProto data = new DataCollectionProto
            {
                resourceUsageData = new ResourceUsageDataProto
                {
                    wallCount = 1, strawberryCount = 2, frostingCount = 3, watermelonCount = 4, cleaverCount = 5, carrotCount = 6,
                    rollingPinCount = 7, harvestCount = 8, upgradeCount = 9, unusedEggs = 10, unusedWheat = 11, unusedSpice = 12
                }
            };
            data.abilityUsageData.Add(new AbilityUsageDataProto { night = 1, strawberryFired = 2, frostingFired = 3, watermelonFired = 4, cleaverFired = 5, carrotFired = 6, rollingPinFired = 7 });
            data.upgradePickData.Add(new UpgradePickDataProto { day = 2, upgradeName = "sharperCleaver" });
            data.wormKillData.Add(new WormKillDataProto { night = 1, killed = 14 });
            data.failureData.Add(new FailureDataProto { night = 2, victoryLevel = 1, creep = "worm", creepHP = 35 });
            data.perfData.Add(new PerfDataProto { night = 2, frameCount = 3600, avgDeltaTimeMS = 16.5 });

            GameStateProto day = new GameStateProto { m_isDay = true, m_currentDay = 1, m_gold = 150, m_workers = 2 };
            GameStateProto night = new GameStateProto
            {
                m_isDay = false, m_currentDay = 2, m_victoryLevel = 1, m_untouchedSlices = 6, m_spiceCollected = 3, m_dataCollection = data,
                m_workers = 4, m_gold = 80, m_upgradium = 5, m_unitSpawnCounter = 17, m_timeElapsed = 93.25f
            };
            SavedUnitDataProto unit = new SavedUnitDataProto
            {
                m_unitID = "strawberryTower", m_unitTag = 12, m_unitHP = 40, m_unitPositionX = 3.5f, m_unitPositionY = -2.25f,
                m_unitFacingX = 1.0f, m_unitFacingY = -1.0f, m_breakableState = 2, m_workerJob = 3, m_unitTagThisRollingPinIsAttachedTo = 9
            };
            unit.m_unitUpgrades.Add("range");
            unit.m_unitUpgrades.Add("damage");
            night.m_units.Add(unit);
            night.m_abilitiesCast.Add(new AbilityCastDataProto { m_castStartGameLoop = 420, m_casterUnitTag = 0, m_targetUnitTag = 0, m_targetPointX = 4.5f, m_targetPointY = 1.5f });

            SaveGameProto save = new SaveGameProto
            {
                m_buildID = "1.0.42", m_saveTimestamp = "2026-12-10T10:00:00", m_levelName = "Level03", m_playSessionDataID = 0,
                m_signedChecksum = "c2lnbmVk", m_signingIV = "aXY=", m_layoutVersionNumber = 2
            };
            // Day comes first and night second; SaveGameCopiedDeeply reaches the night state as
            // index 1.
            save.m_gameStates.Add(day);
            save.m_gameStates.Add(night);
            return save;
        }

        [Fact]
        public void GameSettingsSavedAndLoaded()
        {
            GameSettingsProto settings = new GameSettingsProto
            {
                m_sfxOn = false, m_sfxVolume = 0.0f, m_musicOn = false, m_musicVolume = 0.0f,
                m_lastReleasePatcherDownloadedInt = 7, m_lastDebugPatcherDownloadedInt = 8, m_qualityLevel = 0, m_language = 0
            };

            Assert.Equivalent(settings, RoundTrip(settings), strict: true);
        }

        [Fact]
        public void LeaderboardCacheSavedAndLoaded()
        {
            LeaderboardCacheProto cache = new LeaderboardCacheProto { m_lastQuery = new DateTime(638712345678901234) };
            // The names and scores lists are set in matching order, two entries for one level and
            // one for the other. The two levels set different flags.
            cache.m_data["Level03"] = new LeaderboardDataProto { names = { "ann", "bob" }, scores = { 900, 750 }, localPlayerRank = 0, waitingOnQuery = true };
            cache.m_data["Level04"] = new LeaderboardDataProto { names = { "cy" }, scores = { 300 }, queryError = true };

            LeaderboardCacheProto loaded = RoundTrip(cache);

            Assert.Equivalent(cache.m_data, loaded.m_data, strict: true);
            // m_lastQuery is checked only through its Ticks value, so the test requires that the
            // same instant comes back.
            Assert.Equal(cache.m_lastQuery.Ticks, loaded.m_lastQuery.Ticks);
        }

        [Fact]
        public void PlayerProgressSavedAndLoaded()
        {
            PlayerProgressProto progress = new PlayerProgressProto
            {
                m_version = 0, m_tutorialLevelsCompleted = 3, m_hasSeenWorldMapTutorial = true, m_hasSeenEndOfAlphaPopup = true,
                m_hasSeenEndOfEAPopup = true, m_clickedOnFirstSpice = true, m_foundFirstSpice = true, m_almanacUseCount = 5,
                m_unlockedTowerPages = { "strawberry", "cleaver" }, m_unlockedCreepPages = { "worm" }, m_creepPagesViewed = { "worm" },
                m_hasUploadedHardwareInfo = true, m_lastLevel = "Level03", m_placeTheCakeHintCount = 2, m_uuid = "6f1c", m_vanityName = "Baker",
                m_surveyTakenForLevel = { { "Level01", true }, { "Level02", false } }, m_hidePostLevelSurvey = true,
                m_resumeActiveForLevel = { { "Level03", true } }, m_hasChopped = true, m_hasSeenWormGotAwayTutorial = true,
                m_hasSeenNewChallengeLevelsTutorial = true
            };
            // The level map entry is added after the initializer. It is checked by the
            // whole-object comparison below.
            progress.m_normalLevelProgress["Level01"] = new LevelProgressProto { m_victoryLevel = 3, m_cakeMaxHP = 100, m_cakeEndHP = 64, m_spiceCollected = 2 };

            Assert.Equivalent(progress, RoundTrip(progress), strict: true);
        }

        [Fact]
        public void SaveGameSavedAndLoaded()
        {
            SaveGameProto save = BuildSaveGame();

            SaveGameProto loaded = RoundTrip(save);

            Assert.Equivalent(save, loaded, strict: true);
        }

        [Fact]
        public void SaveGameCopiedDeeply()
        {
            SaveGameProto original = BuildSaveGame();

            SaveGameProto copy = original.Copy();

            // First the copy must match the original as a whole, including its maps, lists and
            // nested messages.
            Assert.Equivalent(original, copy, strict: true);

            // One field is changed in each nested object of the copy: unit, upgrade list, ability
            // cast and each data collection list. This makes any object that the copy still shares
            // with the original show up in the check below.
            GameStateProto night = copy.m_gameStates[1];
            night.m_units[0].m_unitHP = 1;
            night.m_units[0].m_unitUpgrades.Add("speed");
            night.m_abilitiesCast[0].m_targetUnitTag = 99;
            night.m_dataCollection.abilityUsageData[0].night = 99;
            night.m_dataCollection.resourceUsageData.wallCount = 99;
            night.m_dataCollection.upgradePickData[0].day = 99;
            night.m_dataCollection.wormKillData[0].killed = 99;
            night.m_dataCollection.failureData[0].creepHP = 99;
            night.m_dataCollection.perfData[0].frameCount = 99;
            // The original is compared with a newly built save, because a shared object changed
            // through the copy would also have changed the original.
            Assert.Equivalent(BuildSaveGame(), original, strict: true);
        }

        [Fact]
        public void SaveGameHeaderCopiedWithoutStates()
        {
            SaveGameProto save = BuildSaveGame();

            SaveGameProto header = save.CopyAllButGameStates();

            // The header must have no states at all.
            Assert.Empty(header.m_gameStates);
            // Once its states are cleared, the source save is the expected header. Every other
            // field must then match the header.
            save.m_gameStates.Clear();
            Assert.Equivalent(save, header, strict: true);
        }
    }
}
