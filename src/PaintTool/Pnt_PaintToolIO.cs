/*
 * Reads and writes the paint tool's binary files with BinaryReader and BinaryWriter. One format is
 * for editable work data and one is for game textures. It also reads whole files, lists files in a
 * folder, and decodes an image file into a texture. Each loader reads fields in exactly the order
 * its matching saver writes them, so the two sides of a format must change together.
 */
namespace PaintTool
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;

    public static class Pnt_PaintToolIO
    {
        /// <summary>
        /// Overwrites the given data in place. FileMode.Open throws if the file does not exist.
        /// </summary>
        public static void LoadWorkData(string path, Pnt_WorkData data)
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            BinaryReader reader = new BinaryReader(fileStream);

            // The layout is as follows. Ints and floats take 4 bytes each. The string is
            // length-prefixed, and the image bytes follow their own int length.
            data.partsType = (PartsTypeEnum)reader.ReadInt32();
            data.thickness = reader.ReadInt32();

            Color color = data.color;
            color.r = reader.ReadSingle();
            color.g = reader.ReadSingle();
            color.b = reader.ReadSingle();
            color.a = reader.ReadSingle();
            data.color = color;

            // The number of colors is not stored. The loop reads as many as the array currently
            // holds, which is 12 from Pnt_WorkData's constructor, so writer and reader must agree
            // on that length.
            for (int i = 0; i < data.quickPickerColor.Length; i++)
            {
                color = data.quickPickerColor[i];
                color.r = reader.ReadSingle();
                color.g = reader.ReadSingle();
                color.b = reader.ReadSingle();
                color.a = reader.ReadSingle();
                data.quickPickerColor[i] = color;
            }

            data.drawToolType = (DrawToolTypeEnum)reader.ReadInt32();
            data.colorType = (ColorTypeEnum)reader.ReadInt32();
            data.scale = reader.ReadInt32();
            data.textureName = reader.ReadString();
            data.textureWidth = reader.ReadInt32();
            data.textureHeight = reader.ReadInt32();

            Vector2 pos = data.texturePosition;
            pos.x = reader.ReadSingle();
            pos.y = reader.ReadSingle();
            data.texturePosition = pos;

            data.textureFormat = (TextureFormat)reader.ReadInt32();
            data.textureDataSize = reader.ReadInt32();
            // Reads exactly the stored count. If the file ends early, ReadBytes returns a shorter
            // array instead of throwing.
            data.textureData = reader.ReadBytes(data.textureDataSize);

            reader.Close();
            fileStream.Close();
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. textureData must be non-null and its length
        /// must equal textureDataSize, because the loader trusts that size to know how many bytes
        /// follow.
        /// </summary>
        public static void SaveWorkData(string path, Pnt_WorkData data)
        {
            FileStream fileStream = new FileStream(path, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fileStream);

            writer.Write((int)data.partsType);
            writer.Write(data.thickness);
            writer.Write(data.color.r);
            writer.Write(data.color.g);
            writer.Write(data.color.b);
            writer.Write(data.color.a);

            for (int i = 0; i < data.quickPickerColor.Length; i++)
            {
                writer.Write(data.quickPickerColor[i].r);
                writer.Write(data.quickPickerColor[i].g);
                writer.Write(data.quickPickerColor[i].b);
                writer.Write(data.quickPickerColor[i].a);
            }

            writer.Write((int)data.drawToolType);
            writer.Write((int)data.colorType);
            writer.Write(data.scale);

            writer.Write(data.textureName);
            writer.Write(data.textureWidth);
            writer.Write(data.textureHeight);
            writer.Write(data.texturePosition.x);
            writer.Write(data.texturePosition.y);
            writer.Write((int)data.textureFormat);
            writer.Write(data.textureDataSize);
            // Raw bytes are written with no length prefix of their own; the preceding
            // textureDataSize supplies it.
            writer.Write(data.textureData);

            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Layout: version int, kind int, byte count int, then that many image bytes.
        /// </summary>
        public static void LoadAsGameData(string path, Pnt_UserTexture data)
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            BinaryReader reader = new BinaryReader(fileStream);

            data.ver = reader.ReadInt32();
            data.kind = reader.ReadInt32();
            data.size = reader.ReadInt32();
            data.image = reader.ReadBytes(data.size);

            reader.Close();
            fileStream.Close();
        }

        /// <summary>
        /// The size field must match image.Length for LoadAsGameData to read back the same bytes.
        /// </summary>
        public static void SaveAsGameData(string path, Pnt_UserTexture data)
        {
            FileStream fileStream = new FileStream(path, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(fileStream);

            writer.Write(data.ver);
            writer.Write(data.kind);
            writer.Write(data.size);
            writer.Write(data.image);

            writer.Close();
            fileStream.Close();
        }

        public static byte[] ReadBytes(string path)
        {
            FileStream fileStream = new FileStream(path, FileMode.Open);
            BinaryReader reader = new BinaryReader(fileStream);

            // The length is cast to int, so the whole file is read into one array.
            byte[] b = reader.ReadBytes((int)reader.BaseStream.Length);

            reader.Close();
            fileStream.Close();

            return b;
        }

        /// <summary>
        /// Appends to the caller's lists without clearing them, so the entry at index i in filename
        /// pairs with the entry at index i in date. A missing directory leaves both lists
        /// unchanged.
        /// </summary>
        public static void GetFileInfo(string path, string extension, List<string> filename, List<DateTime> date)
        {
            if (Directory.Exists(path) == false)
            {
                return;
            }

            DirectoryInfo dirInfo = new DirectoryInfo(path);
            FileInfo[] fileInfo = dirInfo.GetFiles("*" + extension);

            foreach (FileInfo f in fileInfo)
            {
                filename.Add(Path.GetFileNameWithoutExtension(f.Name));
                date.Add(f.CreationTime);
            }
        }

        /// <summary>
        /// Returns null when the file is missing or anything in reading or decoding throws.
        /// Otherwise it returns a texture sized to the image.
        /// </summary>
        public static Texture2D LoadImageData(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    byte[] imageData = ReadBytes(filePath);

                    if (imageData != null)
                    {
                        // A 1×1 placeholder that LoadImage resizes to the decoded image's
                        // dimensions.
                        Texture2D texture = new Texture2D(1, 1);

                        texture.LoadImage(imageData);
                        texture.Apply();

                        imageData = null;

                        return texture;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
