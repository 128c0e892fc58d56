/*
 * Loads monster rows of 32 columns from a pipe-separated table into a static dictionary whose key
 * CSVLoader.GetTwoKey builds from the monsterid and part_id columns, not from id.
 * LoadCSVMonster(string) pulls a Resources text asset and hands its UTF-8 bytes to the byte[]
 * overload, which skips the first line and parses each later line in column order. GetMonster
 * rebuilds the key from the same pair in the same order; the id column is parsed but plays no part
 * in lookup.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMonster
{
	public	int	id;
	public	int	monsterid;
	public	int	type;
	public	string	strname;
	public	int	part_id;
	public	int	icon;
	public	int	level;
	public	int	speed;
	public	int	hpmax;
	public	int	mpmax;
	public	int	atkvalue;
	public	int	defvalue;
	public	int	freeze;
	public	int	burn;
	public	int	palsy;
	public	int	poisoning;
	public	int	toughness;
	public	int	ankylosing;
	public	int	rewardmoney;
	public	int	rewardexp;
	public	int	reward;
	public	int	re_amount;
	public	int	downtime;
	public	int	anim;
	public	int	uptime;
	public	int	ai_name;
	public	int	turnspeed;
	public	int	starttime;
	public	int	radius;
	public	int	broken_mark;
	public	int	fly_distance;
	public	int	fly_speed;

    public static Dictionary<long, CSVMonster> CSVDataBase_Monsters = new Dictionary<long, CSVMonster>();
	
	/// <summary>
	/// Argument order matters: the loader calls GetTwoKey with monsterid first and part_id second,
	/// so callers must pass the same pair in that order or the lookup returns null.
	/// </summary>
	public static CSVMonster GetMonster( int monsterId, int partId )
	{
        long key = CSVLoader.GetTwoKey(monsterId, partId);
		CSVMonster	obj;
		if ( CSVDataBase_Monsters.TryGetValue( key, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMonster( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMonster Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMonster( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	/// <summary>
	/// Parsing stops at the first bad line; true means every line after the first became a stored
	/// row.
	/// </summary>
	public static bool LoadCSVMonster( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMonster obj;
			
			while (strLine != null)
			{				
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMonster();
				
                // strname is the only text column, at index 3, and part_id follows at index 4, so
                // the two key parts come from the second and fifth fields.
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.monsterid = Convert.ToInt32( aryData[ j++ ] );
                obj.type = Convert.ToInt32( aryData[ j++ ] );
                obj.strname = aryData[ j++ ].Trim();
                obj.part_id = Convert.ToInt32( aryData[ j++ ] );
                obj.icon = Convert.ToInt32( aryData[ j++ ] );
                obj.level = Convert.ToInt32( aryData[ j++ ] );
                obj.speed = Convert.ToInt32( aryData[ j++ ] );
                obj.hpmax = Convert.ToInt32( aryData[ j++ ] );
                obj.mpmax = Convert.ToInt32( aryData[ j++ ] );
                obj.atkvalue = Convert.ToInt32( aryData[ j++ ] );
                obj.defvalue = Convert.ToInt32( aryData[ j++ ] );
                obj.freeze = Convert.ToInt32( aryData[ j++ ] );
                obj.burn = Convert.ToInt32( aryData[ j++ ] );
                obj.palsy = Convert.ToInt32( aryData[ j++ ] );
                obj.poisoning = Convert.ToInt32( aryData[ j++ ] );
                obj.toughness = Convert.ToInt32( aryData[ j++ ] );
                obj.ankylosing = Convert.ToInt32( aryData[ j++ ] );
                obj.rewardmoney = Convert.ToInt32( aryData[ j++ ] );
                obj.rewardexp = Convert.ToInt32( aryData[ j++ ] );
                obj.reward = Convert.ToInt32( aryData[ j++ ] );
                obj.re_amount = Convert.ToInt32( aryData[ j++ ] );
                obj.downtime = Convert.ToInt32( aryData[ j++ ] );
                obj.anim = Convert.ToInt32( aryData[ j++ ] );
                obj.uptime = Convert.ToInt32( aryData[ j++ ] );
                obj.ai_name = Convert.ToInt32( aryData[ j++ ] );
                obj.turnspeed = Convert.ToInt32( aryData[ j++ ] );
                obj.starttime = Convert.ToInt32( aryData[ j++ ] );
                obj.radius = Convert.ToInt32( aryData[ j++ ] );
                obj.broken_mark = Convert.ToInt32( aryData[ j++ ] );
                obj.fly_distance = Convert.ToInt32( aryData[ j++ ] );
                obj.fly_speed = Convert.ToInt32( aryData[ j++ ] );
                
				// A monsterid and part_id pair whose key is already present makes Add throw, which
				// ends the whole load in the catch with false.
				CSVMonster.CSVDataBase_Monsters.Add(CSVLoader.GetTwoKey(obj.monsterid , obj.part_id ), obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMonster load failed");
			Debug.LogError( err.Message );
			
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
