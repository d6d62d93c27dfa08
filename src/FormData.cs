/*
 * Holds plain data for a form built from parts: each FormPartsData carries texture kind, cell,
 * flip flags, brightness, priority, angle and position and scale arrays, and FormData groups parts
 * with a count.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FormPartsData {
	public enum FormPartsFlags {
		Flip_V	= 1 << 0,
		Flip_H	= 1 << 1
	}

	public PartsTexEnum	texKind;
	public int			cellIdx;
	public FormPartsFlags	flags;
	public int			brightness;
	public int			pri;


	public float ang;

	public Vector2[]	pos = new Vector2[5];
	public float[]		scale = new float[5];

	public FormPartsData() {}

	/// <summary>
	/// Copies into this object's own five-slot arrays, so CopyTo throws if the source arrays hold
	/// more than five entries.
	/// </summary>
	public FormPartsData( FormPartsData src )
	{
		this.texKind	= src.texKind;
		this.cellIdx	= src.cellIdx;
		this.flags		= src.flags;
		this.brightness	= src.brightness;
		this.pri		= src.pri;
		this.ang		= src.ang;

		src.pos.CopyTo( this.pos, 0 );
		src.scale.CopyTo( this.scale, 0 );
	}

	public FormPartsData Clone() {
		FormPartsData res = new FormPartsData();
		res.texKind		= this.texKind;
		res.cellIdx		= this.cellIdx;
		res.flags		= this.flags;
		res.brightness	= this.brightness;
		res.pri			= this.pri;
		
		res.ang			= this.ang;
		
		// Sizes the new arrays from the source, so arrays of any length clone without sharing
		// storage.
		res.pos				= new Vector2[ this.pos.Length ];
		this.pos.CopyTo( res.pos, 0 );
		res.scale				= new float[ this.scale.Length ];
		this.scale.CopyTo( res.scale, 0 );

		
		return res;
	}
	
	
}

public class FormData {
	public int			partsNum;
	public FormPartsData[]	formPartsList;
}
