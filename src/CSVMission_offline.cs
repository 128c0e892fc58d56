/*
 * Builds CSVMission_offline rows from a pipe-separated text table of nineteen columns, four of
 * them text, and stores them in a static dictionary keyed by id. LoadCSVMission_offline(string)
 * gets the Resources text asset and passes its UTF-8 bytes to the byte[] overload. That overload
 * throws away the first line, parses every later line into one object and adds it, and
 * GetMission_offline reads the result back or yields null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class CSVMission_offline
{
	public	int	id;
	public	string	strname;
	public	int	minlevel;
	public	int	maxlevel;
	public	int	heromount;
	public	int	job;
	public	int	nstr;
	public	int	agi;
	public	int	ilt;
	public	string	strinfo;
	public	string	strsuccess;
	public	string	strfail;
	public	int	missiontime;
	public	int	exp;
	public	int	heroexp;
	public	int	money2;
	public	int	money3;
	public	int	reward;
	public	int	hero;

    public static Dictionary<long, CSVMission_offline> CSVDataBase_Mission_offlines = new Dictionary<long, CSVMission_offline>();
	
	public static CSVMission_offline GetMission_offline( int id )
	{
		CSVMission_offline	obj;
		if ( CSVDataBase_Mission_offlines.TryGetValue(  id, out obj ) )
		{
			return obj;
		}
		return null;
	}
	
	public static bool LoadCSVMission_offline( string strFile )
	{
		TextAsset txt = (TextAsset)Resources.Load(strFile);
		if( null == txt )
		{
			Debug.LogError("LoadCSVMission_offline Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		
		return LoadCSVMission_offline( System.Text.UTF8Encoding.UTF8.GetBytes( txt.text ) );
	}
	
	public static bool LoadCSVMission_offline( byte[] data )
	{
		MemoryStream  stream  = new MemoryStream( data );
		StreamReader  sr = null;
		
		try
		{
			sr = new StreamReader( stream, System.Text.Encoding.UTF8 );
			
			//跳过第一空行
			sr.ReadLine();
			
			string strLine = sr.ReadLine();
			CSVMission_offline obj;
			
			while (strLine != null)
			{				
				// Text fields are trimmed individually after the split because the outer Trim only
				// touches the first and last column; integer columns need no trim since
				// Convert.ToInt32 accepts surrounding whitespace.
				string[] aryData = strLine.Trim().Split('|');
				int j = 0;
				
				obj = new CSVMission_offline();
				
                obj.id = Convert.ToInt32( aryData[ j++ ] );
                obj.strname = aryData[ j++ ].Trim();
                obj.minlevel = Convert.ToInt32( aryData[ j++ ] );
                obj.maxlevel = Convert.ToInt32( aryData[ j++ ] );
                obj.heromount = Convert.ToInt32( aryData[ j++ ] );
                obj.job = Convert.ToInt32( aryData[ j++ ] );
                obj.nstr = Convert.ToInt32( aryData[ j++ ] );
                obj.agi = Convert.ToInt32( aryData[ j++ ] );
                obj.ilt = Convert.ToInt32( aryData[ j++ ] );
                // A text column cannot hold '|', since every '|' starts a new column and shifts
                // all later fields by one.
                obj.strinfo = aryData[ j++ ].Trim();
                obj.strsuccess = aryData[ j++ ].Trim();
                obj.strfail = aryData[ j++ ].Trim();
                obj.missiontime = Convert.ToInt32( aryData[ j++ ] );
                obj.exp = Convert.ToInt32( aryData[ j++ ] );
                obj.heroexp = Convert.ToInt32( aryData[ j++ ] );
                obj.money2 = Convert.ToInt32( aryData[ j++ ] );
                obj.money3 = Convert.ToInt32( aryData[ j++ ] );
                obj.reward = Convert.ToInt32( aryData[ j++ ] );
                obj.hero = Convert.ToInt32( aryData[ j++ ] );
                
				CSVMission_offline.CSVDataBase_Mission_offlines.Add(obj.id, obj);
				
				strLine = sr.ReadLine();
			}
			
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch( System.Exception err )
		{
			Debug.LogError("LoadCSVMission_offline load failed");
			Debug.LogError( err.Message );
			
			// Closing the reader also closes the MemoryStream it wraps, so no separate stream
			// cleanup follows.
			sr.Close();
			sr.Dispose();
			
			return false;
		}
	}
}
