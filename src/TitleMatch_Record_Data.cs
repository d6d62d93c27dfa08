/*
 * Stores one title-match record (five-value date, champion, user name and defense count); Set
 * copies another record's values in, with the date copied element by element, and Clone builds a
 * copy.
 */
using System;
using System.Collections.Generic;

public class TitleMatch_Record_Data
{
	public int[]	date			= new int[5];
	public string	Champion;
	public string	Username;
	public int		DefenseCount	= 0;
	
	public void	Set( TitleMatch_Record_Data d )
	{
		d.date.CopyTo( this.date, 0);
		this.Champion		= d.Champion;
		this.Username		= d.Username;
		this.DefenseCount	= d.DefenseCount;
	}
	
	public TitleMatch_Record_Data Clone()
	{
		TitleMatch_Record_Data d = new TitleMatch_Record_Data();
		d.Set( this );
		return d;
	}

}
