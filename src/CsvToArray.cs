/*
 * Splits CSV text into rows of comma-separated cells, keeping only the lines between a "start"
 * marker and an "end" marker.
 */
using UnityEngine;
using System;

public class CsvToArray
{
	private string[][] m_CurrentArray;
	
	public CsvToArray( TextAsset textAsset )
	{
		m_CurrentArray = null;
		split( textAsset.text );
	}
	
	public CsvToArray( string text )
	{
		m_CurrentArray = null;
		split( text );
	}

	~CsvToArray()
	{
		if( m_CurrentArray != null ){
			for(int i = 0;i < m_CurrentArray.Length;i++){
				m_CurrentArray[i] = null;
			}
			m_CurrentArray = null;
		}
	}
	
	public int GetLineCount()
	{
		return m_CurrentArray.Length;
	}
	
	public string[] GetArray( int index )
	{
		return m_CurrentArray[index];
	}
	
	private void split( string csvString )
	{
		// Replace the  "\t" and "\r" and split.
		string csv = csvString.Replace( "\t", string.Empty ).Replace( "\r", string.Empty );
		// Tabs and carriage returns are removed first, so CRLF text splits cleanly on newline.
		// Cells are split on every comma with no quote handling.
		string[] lines = csv.Split( "\n"[0] );

		int idx = 0;
		for( int i = 0; i < lines.Length; i++ ){
			string[] col1 = lines[i].Split( ',' );
			if( col1[0] == "start" ){
				idx = i + 1;
				break;
			}
		}
		int nLine = 0;
		for( int i = idx; i < lines.Length; i++ ){
			string[] col = lines[i].Split( ',' );

			// Counting stops at the first "end" line or at the end of the text. Example: "x",
			// "start", "1,2", "3,4", "end" gives two rows.
			if( col[0] == "end" ){
				break;
			}
			nLine++;
		}

		m_CurrentArray = new string[nLine][];

		// csvの情報を格納した配列を作成する
		for( int i = 0; i < nLine; i++ ){
			m_CurrentArray[i] = lines[idx].Split( ',' );
			idx++;
		}
	}
}
