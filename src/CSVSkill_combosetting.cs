using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One timed event of a combo per id: the combo, its segment, animation, kind (ComboEventType) and
/// time (milliseconds from the combo start), then the values of each kind. An attack may carry a
/// hit area: collider_type -1 none, else eModelColliderType; lengths in hundredths of a scene
/// unit, angles in degrees.
/// </summary>
public class CSVSkill_combosetting
{
	public	int id;
	public	int combo_id;
	public	int combo_index;
	public	int anime_id;
	public	int event_type;
	public	int event_time;
	public	int atk_per;
	public	int emitter_id;
	public	int angle;
	public	int body_time;
	public	int invincible_time;
	public	int shift_x;
	public	int shift_y;
	public	int speed;
	public	int disappear_time;
	public	int collider_type;
	public	int collider_x;
	public	int collider_y;
	public	int collider_w;
	public	int collider_h;
	public	int collider_radius;
	public	int collider_angle;
	public	int collider_start_angle;

	public static Dictionary<long, CSVSkill_combosetting> CSVDataBase_Skill_combosettings = new Dictionary<long, CSVSkill_combosetting>();

	public static bool LoadCSVSkill_combosetting(string strFile)
	{
		TextAsset binAsset = Resources.Load(strFile) as TextAsset;
		if (binAsset == null)
		{
			Debug.LogError("LoadCSVSkill_combosetting Resources.Load(strFile) is null, strFile == " + strFile);
			return false;
		}
		return LoadCSVSkill_combosetting(Encoding.UTF8.GetBytes(binAsset.text));
	}

	public static bool LoadCSVSkill_combosetting(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		StreamReader sr = null;
		try
		{
			sr = new StreamReader(ms, Encoding.UTF8);
			sr.ReadLine();
			// ignore desc at first line
			String line = sr.ReadLine();
			while (line != null)
			{
				// Positional columns; a short or malformed row throws and ends the load.
				String[] strs = line.Trim().Split('|');
				int i = 0;
				CSVSkill_combosetting a = new CSVSkill_combosetting();
					a.id = Convert.ToInt32(strs[i++]);
					a.combo_id = Convert.ToInt32(strs[i++]);
					a.combo_index = Convert.ToInt32(strs[i++]);
					a.anime_id = Convert.ToInt32(strs[i++]);
					a.event_type = Convert.ToInt32(strs[i++]);
					a.event_time = Convert.ToInt32(strs[i++]);
					a.atk_per = Convert.ToInt32(strs[i++]);
					a.emitter_id = Convert.ToInt32(strs[i++]);
					a.angle = Convert.ToInt32(strs[i++]);
					a.body_time = Convert.ToInt32(strs[i++]);
					a.invincible_time = Convert.ToInt32(strs[i++]);
					a.shift_x = Convert.ToInt32(strs[i++]);
					a.shift_y = Convert.ToInt32(strs[i++]);
					a.speed = Convert.ToInt32(strs[i++]);
					a.disappear_time = Convert.ToInt32(strs[i++]);
					a.collider_type = Convert.ToInt32(strs[i++]);
					a.collider_x = Convert.ToInt32(strs[i++]);
					a.collider_y = Convert.ToInt32(strs[i++]);
					a.collider_w = Convert.ToInt32(strs[i++]);
					a.collider_h = Convert.ToInt32(strs[i++]);
					a.collider_radius = Convert.ToInt32(strs[i++]);
					a.collider_angle = Convert.ToInt32(strs[i++]);
					a.collider_start_angle = Convert.ToInt32(strs[i++]);
				CSVDataBase_Skill_combosettings.Add(a.id, a);
				line = sr.ReadLine();
			}
			sr.Close();
			sr.Dispose();
			return true;
		}
		catch (Exception ex)
		{
			Debug.LogError("LoadCSVSkill_combosetting load failed");
			Debug.LogError(ex.Message);
			sr.Close();
			sr.Dispose();
			return false;
		}
	}
}
