/*
 * Stores a player's persistent progress. It holds per-level results keyed by string, tutorial and
 * popup flags, unlocked and viewed page lists, counters, identity strings and per-level survey and
 * resume flags. Each member is a protobuf-net field identified by its tag number. The
 * constructor's values stand for anything absent from the stream, so older data lacking newer
 * members still loads with sensible defaults.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoClasses
{
	/// <summary>
	/// Every member defaults to zero. None needs IsRequired, because a zero that protobuf-net omits
	/// on write reads back as the same zero.
	/// </summary>
	[ProtoContract()]
    public class LevelProgressProto
    {
        [ProtoMember(1)]
        public int m_victoryLevel;
        [ProtoMember(2)]
        public int m_cakeMaxHP;
        [ProtoMember(3)]
        public int m_cakeEndHP;
        [ProtoMember(4)]
        public int m_spiceCollected;

        public LevelProgressProto()
        {
            m_victoryLevel = 0;
            m_cakeMaxHP = 0;
            m_cakeEndHP = 0;
            m_spiceCollected = 0;
        }
    }

	[ProtoContract()]
    public class PlayerProgressProto
    {
        /// <summary>
        /// m_version defaults to 1 and is IsRequired, so its value is always written. Every other
        /// member defaults to zero, false, an empty string or a new collection, so an omitted
        /// member reads back exactly as the constructor left it.
        /// </summary>
        [ProtoMember(1, IsRequired = true)] public int m_version;
        [ProtoMember(2)] public int m_tutorialLevelsCompleted;
        [ProtoMember(3)] public bool m_hasSeenWorldMapTutorial;
        [ProtoMember(4)] public bool m_hasSeenEndOfAlphaPopup;
        [ProtoMember(5)] public bool m_hasSeenEndOfEAPopup;
        [ProtoMember(6)] public bool m_clickedOnFirstSpice;
        [ProtoMember(7)] public bool m_foundFirstSpice;
        /// <summary>
        /// protobuf-net writes nothing for an empty dictionary or list. On reading, these members
        /// therefore stay as the empty instances the constructor made, never null.
        /// </summary>
        [ProtoMember(8)] public Dictionary<string, LevelProgressProto> m_normalLevelProgress;
        [ProtoMember(9)] public int m_almanacUseCount;
        [ProtoMember(10)] public List<string> m_unlockedTowerPages;
        [ProtoMember(11)] public List<string> m_unlockedCreepPages;
        [ProtoMember(12)] public List<string> m_creepPagesViewed;
        [ProtoMember(13)] public bool m_hasUploadedHardwareInfo;
        [ProtoMember(14)] public string m_lastLevel;
        [ProtoMember(15)] public int m_placeTheCakeHintCount;
        [ProtoMember(16)] public string m_uuid;
        [ProtoMember(17)] public string m_vanityName;
        [ProtoMember(18)] public Dictionary<string, bool> m_surveyTakenForLevel;
        [ProtoMember(19)] public bool m_hidePostLevelSurvey;
        [ProtoMember(20)] public Dictionary<string, bool> m_resumeActiveForLevel;
        
        /// <summary>
        /// New members take the next unused tag. Reusing or renumbering a tag would make previously
        /// stored data load into the wrong member.
        /// </summary>
        [ProtoMember(21)] public bool m_hasChopped;
        [ProtoMember(22)] public bool m_hasSeenWormGotAwayTutorial;
        [ProtoMember(23)] public bool m_hasSeenNewChallengeLevelsTutorial;

        public PlayerProgressProto()
        {
            m_version = 1;
            m_tutorialLevelsCompleted = 0;
            m_hasSeenWorldMapTutorial = false;
            m_hasSeenEndOfAlphaPopup = false;
            m_hasSeenEndOfEAPopup = false;
            m_clickedOnFirstSpice = false;
            m_foundFirstSpice = false;
            m_normalLevelProgress = new Dictionary<string, LevelProgressProto>();
            m_almanacUseCount = 0;
            m_unlockedTowerPages = new List<string>();
            m_unlockedCreepPages = new List<string>();
            m_creepPagesViewed = new List<string>();
            m_hasUploadedHardwareInfo = false;
            m_lastLevel = "";
            m_placeTheCakeHintCount = 0;
            m_uuid = "";
            m_vanityName = "";
            m_surveyTakenForLevel = new Dictionary<string, bool>();
            m_hidePostLevelSurvey = false;
            m_resumeActiveForLevel = new Dictionary<string, bool>();
            m_hasChopped = false;
            m_hasSeenWormGotAwayTutorial = false;
            m_hasSeenNewChallengeLevelsTutorial = false;
        }
    }
}
