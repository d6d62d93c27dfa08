/*
 * Loads image files from disk into Unity textures by reading the whole file into bytes and letting
 * Texture2D.LoadImage decode them.
 */
using UnityEngine;
using System.IO;

public class CReadPngFile {
	public CReadPngFile(){
	}

	static public bool CheckFile(string fname)
	{
		if( ! System.IO.File.Exists(fname)){  return false; }
		return true;
	}
	
	static public byte[] ReadPngFile(string path)
	{
		FileStream fileStream = new FileStream (path, FileMode.Open, FileAccess.Read);
		BinaryReader bin         = new BinaryReader (fileStream);
		byte[] values         = bin.ReadBytes ((int)bin.BaseStream.Length);
		
		bin.Close ();
		
		return values;
	}
	
	static public Texture2D ReadPng(string path)  {
		byte[] readBinary = ReadPngFile (path);
		
		Texture2D texture;
		// For a path containing lowercase ".png", width and height are read big-endian from the
		// IHDR chunk at byte 16, after the 8-byte signature and the chunk length and type. For
		// example, bytes 00 00 04 00 give 1024.
		if(path.IndexOf(".png") != -1 ){
			int pos = 16; // 16バイトから開始
			
			int width = 0;
			for (int i = 0; i < 4; i++) {
				width = width * 256 + readBinary [pos++];
			}
			
			int height = 0;
			for (int i = 0; i < 4; i++) {
				height = height * 256 + readBinary [pos++];
			}
			
			texture = new Texture2D (width, height);
		}else{
			// jfif等にも対応しておく（が,非png対策はしていない）
			texture = new Texture2D (1024, 1024);
		}
		// LoadImage resizes the texture to the decoded image, so the 1024 default only sets the
		// starting size.
		texture.LoadImage (readBinary);
		return texture;
	}
}
