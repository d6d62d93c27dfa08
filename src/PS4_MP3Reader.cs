/// <summary>
/// Reads an MP3 stream's ID3 tags (title, artist, album) and inspects its MPEG audio frame header.
/// CheckImportFile is the entry point: it reads the first 10 bytes and uses GetHeaderType to
/// classify them. If they are an ID3v2 header, it skips the tag to confirm an MPEG-1 Layer III
/// frame follows, then walks the tag's frames through GetID3v2Tag. If they are a bare audio frame,
/// it checks the last 128 bytes for an ID3v1 "TAG" block and parses that with GetID3v1Tag.
/// GetMp3Info separately decodes bitrate, sample rate, channel mode and an estimated frame count
/// from a frame header held in memory. The static methods share no state.
/// </summary>
internal class PS4_MP3Reader
{
    private enum eEncode
    {
        ASCII,
        SJIS,
        UNICODE_BE,
        UNICODE_LE
    }

    public enum eFileType
    {
        UNSUPPORT = -1,
        MP3,
        ID3v1Tag,
        ID3v2Tag,
    }

    public class Mp3FileData
    {
        /// <summary>
        /// The values V1 = 0 and V2 = 1 double as row indexes into the bitrate and sample-rate
        /// tables in GetMp3Info.
        /// </summary>
        public enum eMpegVer
        {
            V1,
            V2,
        }
        public eMpegVer version;

        public byte[] data;
        public int bitrate;
        public int samplerate;
        public bool bitpadding;
        /// <summary>
        /// The member order matches the 2-bit channel-mode field of the frame header (0 stereo, 1
        /// joint stereo, 2 dual channel, 3 mono), so GetMp3Info can cast those bits straight to
        /// this enum.
        /// </summary>
        public enum eChannel
        {
            STEREO,
            JOINTSTEREO,
            DUALCHANNEL,
            MONO,
        }
        public eChannel channel;

        /// <summary>
        /// Holds an estimated number of audio frames, not a byte length: the audio byte count
        /// divided by the size of one frame.
        /// </summary>
        public int frameLength;
    }


    public class FileInfo
    {
        public string Title = string.Empty;
        public string Artist = string.Empty;
        public string Album = string.Empty;
        /// <summary>
        /// Stream offset of the first audio frame: the byte after the ID3v2 tag, or the start
        /// position when the stream begins with a frame.
        /// </summary>
        public long sounddata_top;

        public Mp3FileData mp3;

        /// <summary>
        /// Stays UNSUPPORT unless CheckImportFile recognises the stream and sets it to MP3.
        /// </summary>
        public eFileType fileType = eFileType.UNSUPPORT;

        public override string ToString()
        {
            string ret = string.Empty;
            ret = "Title:" + Title + "\n";
            ret += "Artist:" + Artist + "\n";
            ret += "Album:" + Album + "\n";
            return ret;
        }
    }

    /// <summary>
    /// Syncsafe integer: each of four bytes carries 7 bits, as in ID3v2 tag sizes, e.g. bytes 00 00
    /// 02 01 give (2 &lt;&lt; 7) + 1 = 257.
    /// </summary>
    static int GetSyncsafeInteger(byte[] value, int offset)
    {
        return (value[offset+0] << 21) + (value[offset+1] << 14) + (value[offset+2] << 7) + (value[offset+3]);
    }

    /// <summary>
    /// Reads a 3- or 4-byte big-endian value. Any other size returns 0, e.g. bytes 00 00 01 00 with
    /// size 4 give 256.
    /// </summary>
    static int GetBigEndianIntenger(byte[] value, int index, int size = 3)
    {
        int ret = 0;
        if (size == 3)
        {
            ret = (value[index] << 16) + (value[index + 1] << 8) + value[index + 2];
        }
        else if(size == 4)
        {
            ret = (value[index] << 24) + (value[index + 1] << 16) + (value[index + 2] << 8) + value[index + 3];
        }
        return ret;
    }


    /// <summary>
    /// Guesses a text encoding from one lead byte: below 0x80 means ASCII, and 0x80 to 0x9F is
    /// treated as a Shift-JIS lead byte. Otherwise a byte-order-mark check decides between the two
    /// UTF-16 orders.
    /// </summary>
    static eEncode GetEncodingType(byte[] value, int index = 0)
    {
        if(value[index] < 0x80)
        {
            return eEncode.ASCII;
        }
        else if(0x80 <= value[index] && value[index] < 0xA0)
        {
            return eEncode.SJIS;
        }
        else if(value[1] == 0xff && value[2] == 0xfe)
        {
            return eEncode.UNICODE_LE;
        }
        return eEncode.UNICODE_BE;
    }

    /// <summary>
    /// The first byte is the ID3v2 text-encoding byte: 0 is Latin-1 (decoded here as ASCII), 1 is
    /// UTF-16 with a byte-order mark, 2 is UTF-16BE and 3 is UTF-8. Any other value, or encoding 1
    /// without a recognised mark, returns an empty string.
    /// </summary>
    public static string GetID3v2Text(byte[] value)
    {
        string ret = string.Empty;
        switch (value[0])
        {
            case 0:
                ret = System.Text.Encoding.ASCII.GetString(value, 1, value.Length - 1);
                break;
            case 1:
                if(value[1] == 0xff && value[2] == 0xfe)
                {
                    ret = System.Text.Encoding.Unicode.GetString(value, 3, value.Length - 3);
                }
                else if(value[1] == 0xfe && value[2] == 0xff)
                {
                    ret = System.Text.Encoding.BigEndianUnicode.GetString(value, 3, value.Length - 3);
                }
                break;
            case 2:
                ret = System.Text.Encoding.BigEndianUnicode.GetString(value, 1, value.Length - 1);
                break;
            case 3:
                ret = System.Text.Encoding.UTF8.GetString(value, 1, value.Length - 1);
                break;
        }

        return ret;
    }


    public static eFileType GetHeaderType(byte[] value, int index = 0)
    {
        // An MPEG audio frame header: 0xFF plus the top three bits of the next byte form the
        // 11-bit sync word.
        if (value[index + 0] == 0xff)
        {
            if ((value[index + 1] & 0xE0) != 0xE0)
            {
                return eFileType.UNSUPPORT;
            }

            // Version bits must be 11 (MPEG-1). Any other version is reported as UNSUPPORT.
            switch ((value[index + 1] >> 3) & 0x03)
            {
                case 0x03:
                    break;
                default:
                    return eFileType.UNSUPPORT;
            }

            // Layer bits must be 01 (Layer III), so only MPEG-1 Layer III frames count as MP3.
            switch ((value[index + 1] >> 1) & 0x03)
            {
                case 0x01:
                    break;
                default:
                    return eFileType.UNSUPPORT;
            }
            return eFileType.MP3;
        }
        else if (value[index + 0] == 'I' && value[index + 1] == 'D' && value[index + 2] == '3')
        {
            return eFileType.ID3v2Tag;
        }
        else if (value[index + 0] == 'T' && value[index + 1] == 'A' && value[index + 2] == 'G')
        {
            return eFileType.ID3v1Tag;
        }
        return eFileType.UNSUPPORT;
    }

    /// <summary>
    /// Expects the 128-byte ID3v1 block: "TAG", then fixed 30-byte fields for title at offset 3,
    /// artist at 33 and album at 63. Each field's encoding is sniffed from its own first byte.
    /// </summary>
    public static PS4_MP3Reader.FileInfo GetID3v1Tag(byte[] value)
    {
        PS4_MP3Reader.FileInfo ret = new PS4_MP3Reader.FileInfo();
        switch (GetEncodingType(value, 3))
        {
            case eEncode.ASCII:
                ret.Title = System.Text.Encoding.ASCII.GetString(value, 3, 30);
                break;
            case eEncode.SJIS:
                ret.Title = System.Text.Encoding.GetEncoding("shift-jis").GetString(value, 3, 30);
                break;
            case eEncode.UNICODE_LE:
                // The 2-byte byte-order mark is skipped, so 28 of the field's 30 bytes are
                // decoded.
                ret.Title = System.Text.Encoding.GetEncoding("utf-16").GetString(value, 5, 28);
                break;
            default:
                if(value[3] == 0xfe && value[3+1] == 0xff)
                {
                    ret.Title = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 5, 28);
                }
                else
                {
                    ret.Title = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 3, 30);
                }
                break;
        }

        switch (GetEncodingType(value, 33))
        {
            case eEncode.ASCII:
                ret.Artist = System.Text.Encoding.ASCII.GetString(value, 33, 30);
                break;
            case eEncode.SJIS:
                ret.Artist = System.Text.Encoding.GetEncoding("shift-jis").GetString(value, 33, 30);
                break;
            case eEncode.UNICODE_LE:
                ret.Artist = System.Text.Encoding.GetEncoding("utf-16").GetString(value, 35, 28);
                break;
            default:
                if (value[33] == 0xfe && value[33 + 1] == 0xff)
                {
                    ret.Artist = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 35, 28);
                }
                else
                {
                    ret.Artist = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 33, 30);
                }
                break;
        }

        switch (GetEncodingType(value, 63))
        {
            case eEncode.ASCII:
                ret.Album = System.Text.Encoding.ASCII.GetString(value, 63, 30);
                break;
            case eEncode.SJIS:
                ret.Album = System.Text.Encoding.GetEncoding("shift-jis").GetString(value, 63, 30);
                break;
            case eEncode.UNICODE_LE:
                ret.Album = System.Text.Encoding.GetEncoding("utf-16").GetString(value, 65, 28);
                break;
            default:
                if (value[63] == 0xfe && value[63 + 1] == 0xff)
                {
                    ret.Album = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 65, 28);
                }
                else
                {
                    ret.Album = System.Text.Encoding.GetEncoding("utf-16BE").GetString(value, 63, 30);
                }
                break;
        }

        return ret;
    }

    public static PS4_MP3Reader.FileInfo GetID3v2Tag(System.IO.Stream fs, int frameAllSize, int version)
    {
        // The end offset is fixed before the loop. Frames are read until the stream reaches it or
        // a stop condition breaks out.
        System.Int64 eposition = fs.Position + frameAllSize;
        PS4_MP3Reader.FileInfo ret = new PS4_MP3Reader.FileInfo();
        while (fs.Position < eposition)
        {
            int frameSize = 0;

            byte[] buffer = new byte[10];

            // ID3v2.3 and 2.4 frame headers are 10 bytes (4-character ID, 4-byte size, 2 flag
            // bytes), and 2.4 stores the size as syncsafe. ID3v2.2 headers are 6 bytes
            // (3-character ID, 3-byte size). For an unknown version frameSize stays 0 and the loop
            // ends.
            switch (version)
            {
                case 4:
                    fs.Read(buffer, 0, 10);
                    frameSize = GetSyncsafeInteger(buffer, 4);
                    break;
                case 3:
                    fs.Read(buffer, 0, 10);
                    frameSize = GetBigEndianIntenger(buffer, 4, 4);
                    break;
                case 2:
                    fs.Read(buffer, 0, 6);
                    frameSize = GetBigEndianIntenger(buffer, 3);
                    break;
                default:
                    break;
            }
            // A zero size usually means the zero padding after the last frame has been reached.
            if (frameSize < 1)
            {
                break;
            }
            // A frame that claims more bytes than remain in the tag ends the walk instead of
            // reading past the tag.
            if (frameSize > eposition - fs.Position)
            {
                break;
            }

            if (version == 2)
            {
                string sig = System.Text.Encoding.ASCII.GetString(buffer, 0, 3);
                if (string.IsNullOrEmpty(sig))
                {
                    break;
                }
                switch (sig)
                {
                    case "TT2":        //音楽の名称
                        // One byte longer than the frame; the extra byte stays zero and is passed
                        // to GetID3v2Text with the rest.
                        byte[] titleData = new byte[frameSize + 1];
                        fs.Read(titleData, 0, frameSize);
                        ret.Title = PS4_MP3Reader.GetID3v2Text(titleData);
                        break;
                    case "TP1":        //アーティスト名
                        byte[] artistData = new byte[frameSize + 1];
                        fs.Read(artistData, 0, frameSize);
                        ret.Artist = PS4_MP3Reader.GetID3v2Text(artistData);
                        break;
                    case "TAL":        //アルバムのタイトル
                        byte[] albumData = new byte[frameSize + 1];
                        fs.Read(albumData, 0, frameSize);
                        ret.Album = PS4_MP3Reader.GetID3v2Text(albumData);
                        break;
                    default:
                        // Frames other than the three text frames are skipped by seeking past
                        // their bodies, which keeps the stream on the next frame header.
                        fs.Seek(frameSize, System.IO.SeekOrigin.Current);
                        break;
                }
            }
            else if (version == 3 || version == 4)
            {
                string sig = System.Text.Encoding.ASCII.GetString(buffer, 0, 4);
                switch (sig)
                {
                    case "TIT2":        //音楽の名称
                        byte[] titleData = new byte[frameSize + 1];
                        fs.Read(titleData, 0, frameSize);
                        ret.Title = PS4_MP3Reader.GetID3v2Text(titleData);
                        break;
                    case "TPE1":        //アーティスト名
                        byte[] artistData = new byte[frameSize + 1];
                        fs.Read(artistData, 0, frameSize);
                        ret.Artist = PS4_MP3Reader.GetID3v2Text(artistData);
                        break;
                    case "TALB":        //アルバムのタイトル
                        byte[] albumData = new byte[frameSize + 1];
                        fs.Read(albumData, 0, frameSize);
                        ret.Album = PS4_MP3Reader.GetID3v2Text(albumData);
                        break;
                    default:
                        fs.Seek(frameSize, System.IO.SeekOrigin.Current);
                        break;
                }
            }

        }
        UnityEngine.Debug.Log("Title:" + ret.Title);
        UnityEngine.Debug.Log("Artist:" + ret.Artist);
        UnityEngine.Debug.Log("Album:" + ret.Album);
        return ret;
    }


    public static Mp3FileData GetMp3Info(byte[] data, int index = 0)
    {
        Mp3FileData ret = null;
        if (GetHeaderType(data, index) == eFileType.MP3)
        {
            ret = new Mp3FileData();
            // Kilobits per second, indexed by [version row, 4-bit bitrate field]. Index 0 (free
            // format) and 15 map to 0.
            int[,] bitRateList = {
                { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 },//MPEG-V1
                { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160, 0 }//MPEG-V2
            };

            int[,] sampleRateList = {
                { 44100, 48000, 32000 },
                { 22050, 24000, 16000 }
            };

            switch ((data[index + 1] >> 3) & 3)
            {
                case 3:
                    ret.version = Mp3FileData.eMpegVer.V1;
                    break;
                case 2:
                    ret.version = Mp3FileData.eMpegVer.V2;
                    break;
                default:
                    return null;
            }

            // For byte 2 = 0x90, the bitrate index is 9, giving 128 kbps for V1. Sample-rate index
            // (bits 2-3) 0 gives 44100.
            ret.bitrate = bitRateList[(int)ret.version, (data[index + 2] & (0xf << 4)) >> 4];
            ret.samplerate = sampleRateList[(int)ret.version, (data[index + 2] & (0x03 << 2)) >> 2];
            ret.channel = (Mp3FileData.eChannel)(data[index + 3] >> 6);
            ret.bitpadding = (data[index + 2] & 0x02) == 0 ? false : true;

            // Layer III frame size in bytes is 144 * bitrate / samplerate plus one padding byte,
            // e.g. 144 * 128000 / 44100 = 417 (integer division), or 418 with padding.
            int frameSize = ((144 * (ret.bitrate * 1000)) / ret.samplerate) + (ret.bitpadding ? 1 : 0);
            // A trailing 128-byte ID3v1 block is left out of the audio length as well as the
            // 4-byte header, hence 132 instead of 4.
            if (GetHeaderType(data, data.Length - 128) == eFileType.ID3v1Tag)
            {
                ret.frameLength = ((data.Length - (132 + index)));
            }
            else
            {
                ret.frameLength = ((data.Length - (4 + index)));
            }
            ret.frameLength /= frameSize;
        }

        return ret;
    }

    public static FileInfo CheckImportFile(System.IO.Stream fs)
    {
        FileInfo ret = null;

        byte[] buffer = new byte[10];
        // The caller's position is remembered so the successful paths can restore it before
        // returning.
        long position = fs.Position;

        fs.Read(buffer, 0, 10);

        if(GetHeaderType(buffer) == eFileType.ID3v2Tag)
        {
            // In the ID3v2 header, byte 3 is the major version, byte 5 the flags, and bytes 6 to 9
            // the syncsafe tag size, which excludes the 10-byte header.
            byte version = buffer[3];
            byte flag = buffer[5];
            int id3v2Size = GetSyncsafeInteger(buffer, 6);

            int allSize = id3v2Size;


            // Skipping the tag body should land on the first audio frame, and its offset becomes
            // sounddata_top.
            fs.Seek(id3v2Size, System.IO.SeekOrigin.Current);

            long sdTop = fs.Position;

            fs.Read(buffer, 0, 10);
            if (GetHeaderType(buffer) != eFileType.MP3)
            {
                return null;
            }

            // Returns to offset 10 from the stream start, the first byte after the tag header,
            // before parsing the frames.
            fs.Seek(10, System.IO.SeekOrigin.Begin);

            // Flag bit 0x40 marks an extended header. Here it is taken as 10 bytes, skipped and
            // removed from the size left to walk.
            if ((flag & 0x40) != 0)
            {
                fs.Seek(10, System.IO.SeekOrigin.Current);
                allSize -= 10;
            }

            ret = GetID3v2Tag(fs, allSize, version);
            ret.fileType = eFileType.MP3;
            ret.sounddata_top = sdTop;
        }
        else if (GetHeaderType(buffer) == eFileType.MP3)
        {
            buffer = null;
            buffer = new byte[128];
            // An ID3v1 tag, when present, occupies the last 128 bytes of the file.
            fs.Seek((int)(fs.Length - 128), System.IO.SeekOrigin.Begin);

            fs.Read(buffer, 0, 128);
            if (GetHeaderType(buffer) == eFileType.ID3v1Tag)
            {
                ret = GetID3v1Tag(buffer);
            }
            else
            {
                // An MP3 without an ID3v1 tag still yields a FileInfo, with empty title, artist
                // and album.
                ret = new FileInfo();
            }

            ret.fileType = eFileType.MP3;
            ret.sounddata_top = position;
        }
        fs.Seek(position, System.IO.SeekOrigin.Begin);
        return ret;
    }
}
