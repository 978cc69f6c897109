/*
 * Holds sound, music, quality, language and patcher-download settings as a protobuf-net contract.
 * Any field missing from the stream keeps the value the constructor set.
 */
using ProtoBuf;

namespace ProtoClasses
{
	[ProtoContract()]
    public class GameSettingsProto
    {
        [ProtoMember(1, IsRequired = true)]
        public bool m_sfxOn;
        [ProtoMember(2, IsRequired = true)]
        public float m_sfxVolume;
        [ProtoMember(3, IsRequired = true)]
        public bool m_musicOn;
        [ProtoMember(4, IsRequired = true)]
        public float m_musicVolume;
        [ProtoMember(5)]
        public int m_lastReleasePatcherDownloadedInt;
        [ProtoMember(6)]
        public int m_lastDebugPatcherDownloadedInt;
        [ProtoMember(7, IsRequired = true)]
        public int m_qualityLevel;
        [ProtoMember(8, IsRequired = true)]
        public int m_language;

        /// <summary>
        /// The members whose default is non-zero (true, 1.0f, -1) are marked IsRequired, so they
        /// are always written. protobuf-net skips zero and false values on write, so without
        /// IsRequired a stored quality level of 0 would be omitted and read back as the
        /// constructor's -1.
        /// </summary>
        public GameSettingsProto()
        {
            m_sfxOn = true;
            m_sfxVolume = 1.0f;
            m_musicOn = true;
            m_musicVolume = 1.0f;
            m_lastReleasePatcherDownloadedInt = 0;
            m_lastDebugPatcherDownloadedInt = 0;
            m_qualityLevel = -1;
            m_language = -1;
        }


    }



}
