using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A skill's chain of animations and timed events (attacks, shifts, emitters...), read from the
/// combo tables: one skill_combo row per combo, one skill_combosetting row per event.
/// </summary>
public class Combo
{
    private static Dictionary<int, Combo> sComboList = new Dictionary<int, Combo>();

    public int ComboID { get; private set; }
    public int FirstAnimeID { get; private set; }
    public int EndAnimeID { get; private set; }

    /// <summary>
    /// Length of the combo in milliseconds.
    /// </summary>
    public float ComboTime { get; private set; }

    /// <summary>
    /// Milliseconds after which the combo may be broken off; 0 or less for never.
    /// </summary>
    public int BreakTime { get; private set; }

    /// <summary>
    /// The events in time order (events at the same time keep their table order).
    /// </summary>
    public List<ComboEventBase> ComboEventList { get; private set; }

    /// <summary>
    /// The hit areas of the combo's first attack: those of every attack event in the segment of
    /// the earliest attack. Empty when the combo has no attack with a hit area.
    /// </summary>
    public List<ModelCollider> GetFirstAttackColliderList()
    {
        List<ModelCollider> list = new List<ModelCollider>();
        ComboEventBase first = ComboEventList.Find(e => e.eventType == ComboEventType.attackEvent);
        if (first == null)
        {
            return list;
        }
        foreach (ComboEventBase comboEvent in ComboEventList)
        {
            ComboEventAttack attack = comboEvent as ComboEventAttack;
            if (attack != null && attack.comboIndex == first.comboIndex && attack.modelCollider != null)
            {
                list.Add(attack.modelCollider);
            }
        }
        return list;
    }

    /// <summary>
    /// Builds every combo from the combo tables. An event whose combo is missing or whose kind is
    /// unknown is logged and left out.
    /// </summary>
    public static void InitAllComboList()
    {
        sComboList = new Dictionary<int, Combo>();
        foreach (CSVSkill_combo row in CSVSkill_combo.CSVDataBase_Skill_combos.Values)
        {
            Combo combo = new Combo();
            combo.ComboID = row.id;
            combo.FirstAnimeID = row.first_anime;
            combo.EndAnimeID = row.end_anime;
            combo.ComboTime = row.combo_time;
            combo.BreakTime = row.break_time;
            combo.ComboEventList = new List<ComboEventBase>();
            sComboList.Add(combo.ComboID, combo);
        }

        foreach (CSVSkill_combosetting row in CSVSkill_combosetting.CSVDataBase_Skill_combosettings.Values)
        {
            Combo combo = GetComboByID(row.combo_id);
            if (combo == null)
            {
                Debug.LogError("Combo.InitAllComboList() combo is null, comboId = " + row.combo_id + ", eventId = " + row.id);
                continue;
            }
            ComboEventBase comboEvent = CreateComboEvent(row);
            if (comboEvent == null)
            {
                Debug.LogError("Combo.InitAllComboList() unknown event type = " + row.event_type + ", eventId = " + row.id);
                continue;
            }
            comboEvent.comboIndex = row.combo_index;
            comboEvent.animeID = row.anime_id;
            comboEvent.eventTime = row.event_time;
            combo.ComboEventList.Add(comboEvent);
        }

        // 事件按时间顺序排列, 播放时按队列顺序触发 (OrderBy keeps the table order of equal times)
        foreach (Combo combo in sComboList.Values)
        {
            combo.ComboEventList = combo.ComboEventList.OrderBy(e => e.eventTime).ToList();
        }
    }

    public static Combo GetComboByID(int id)
    {
        Combo combo;
        sComboList.TryGetValue(id, out combo);
        return combo;
    }

    private static ComboEventBase CreateComboEvent(CSVSkill_combosetting row)
    {
        switch ((ComboEventType)row.event_type)
        {
            case ComboEventType.attackEvent:
                ComboEventAttack attack = new ComboEventAttack();
                attack.atkPer = row.atk_per;
                attack.modelCollider = CreateCollider(row);
                return attack;
            case ComboEventType.emitterEvent:
                ComboEventEmitter emitter = new ComboEventEmitter();
                emitter.atkPer = row.atk_per;
                emitter.emitterID = row.emitter_id;
                return emitter;
            case ComboEventType.turnDirEvent:
                ComboEventTurnDir turn = new ComboEventTurnDir();
                turn.angle = row.angle;
                return turn;
            case ComboEventType.statusEvent:
                ComboEventStatus status = new ComboEventStatus();
                status.bodyTime = row.body_time;
                status.invincibleTime = row.invincible_time;
                return status;
            case ComboEventType.skillShiftEvent:
                ComboEventSkillShift skillShift = new ComboEventSkillShift();
                skillShift.shiftX = row.shift_x;
                skillShift.shiftY = row.shift_y;
                skillShift.speed = row.speed;
                return skillShift;
            case ComboEventType.animShiftEvent:
                ComboEventAnimShift animShift = new ComboEventAnimShift();
                animShift.shiftX = row.shift_x;
                animShift.shiftY = row.shift_y;
                animShift.speed = row.speed;
                return animShift;
            case ComboEventType.disappearEvent:
                ComboEventDisappear disappear = new ComboEventDisappear();
                disappear.disappearTime = row.disappear_time;
                return disappear;
            default:
                return null;
        }
    }

    // 攻击范围: 长度以百分之一场景单位存放
    private static ModelCollider CreateCollider(CSVSkill_combosetting row)
    {
        if (row.collider_type < 0)
        {
            return null;
        }
        ModelCollider collider = ModelCollider.CreateModelCollider((eModelColliderType)row.collider_type);
        collider.startAngle = row.collider_start_angle;
        BoxModelCollider box = collider as BoxModelCollider;
        if (box != null)
        {
            box.x = row.collider_x / ServerPoint.UNIT_SCALE;
            box.y = row.collider_y / ServerPoint.UNIT_SCALE;
            box.w = row.collider_w / ServerPoint.UNIT_SCALE;
            box.h = row.collider_h / ServerPoint.UNIT_SCALE;
        }
        SectorModelCollider sector = collider as SectorModelCollider;
        if (sector != null)
        {
            sector.x = row.collider_x / ServerPoint.UNIT_SCALE;
            sector.y = row.collider_y / ServerPoint.UNIT_SCALE;
            sector.radius = row.collider_radius / ServerPoint.UNIT_SCALE;
            sector.angle = row.collider_angle;
        }
        return collider;
    }
}
