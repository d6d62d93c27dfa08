/*
 * Uses DotNetZip to pack one byte array as a single named entry in an in-memory zip archive, and
 * to unpack such an archive back into bytes.
 */
using UnityEngine;
using Ionic.Zip;
using System.IO;

public static class ZipLib {	
	public static byte[] Compress(string entryName, byte[] bytes) {
		using(var outStream = new MemoryStream()) {
			using(var zf = new ZipFile()) {
				zf.AddEntry(entryName, bytes);
				zf.Save(outStream);
				return outStream.ToArray();
			}
		}
	}
	
	public static byte[] Decompress(byte[] bytes) {
		using(var compStream = new MemoryStream(bytes)) {
			using(var outStream = new MemoryStream()) {
				using(ZipFile zf = ZipFile.Read(compStream)) {
					// Every entry is extracted into the same stream in archive order, so a
					// multi-entry archive comes back concatenated and entry names are ignored.
					foreach(ZipEntry e in zf) {
						e.Extract(outStream);
					}
					return outStream.ToArray();
				}
			}
		}
	}
}
