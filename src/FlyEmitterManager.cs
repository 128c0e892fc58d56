using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates and runs flying emitters (bullets) from the emitter table, for local and server skills.
/// The table (fly_emitter.xml, stand-alone read from Resources/fly_emitter) holds one
/// &lt;emitter id="1" speed="1200" range="800" radius="60" amount="1" angle="0"/&gt; per table ID
/// (lengths in hundredths). A bullet flies straight from its role; a local one hits the first enemy
/// it comes near through the role's attack check.
/// </summary>
public class FlyEmitterManager : Singleton<FlyEmitterManager>
{
    private class EmitterData
    {
        public float speed;
        public float range;
        public float radius;
        public int amount;
        public float angle;
    }

    private Dictionary<int, EmitterData> mTable;
    private Dictionary<int, List<GameObject>> mBullets = new Dictionary<int, List<GameObject>>();
    private int mNextID;

    /// <summary>
    /// ID for the next emitter created on this client.
    /// </summary>
    public int EmitterId
    {
        get { return ++mNextID; }
    }

    /// <summary>
    /// Loads the emitter table (fly_emitter.xml).
    /// </summary>
    public void Load(byte[] bytes)
    {
        mTable = new Dictionary<int, EmitterData>();
        XMLNode root = new XMLParser().Parse(Utility.ToString(bytes));
        foreach (XMLNode node in Utility.SelectSingleNode(root, "root").GetNodeList("emitter"))
        {
            EmitterData data = new EmitterData();
            data.speed = float.Parse(Utility.Attribute(node, "speed")) / ServerPoint.UNIT_SCALE;
            data.range = float.Parse(Utility.Attribute(node, "range")) / ServerPoint.UNIT_SCALE;
            data.radius = float.Parse(Utility.Attribute(node, "radius")) / ServerPoint.UNIT_SCALE;
            data.amount = int.Parse(Utility.Attribute(node, "amount"));
            data.angle = float.Parse(Utility.Attribute(node, "angle"));
            mTable[int.Parse(Utility.Attribute(node, "id"))] = data;
        }
    }

    private EmitterData GetData(int tableID)
    {
        if (mTable == null)
        {
            TextAsset asset = Resources.Load("fly_emitter") as TextAsset;
            if (asset == null)
            {
                Debug.LogError("FlyEmitterManager: no emitter table");
                return null;
            }
            Load(asset.bytes);
        }
        EmitterData data;
        mTable.TryGetValue(tableID, out data);
        return data;
    }

    /// <summary>
    /// Creates an emitter of table ID tableID fired by a role's skill; false when it cannot.
    /// </summary>
    public bool AddEmitter(ActorSkill skillData, int iComboIndex, RoleController iRole, int tableID, int emitterID)
    {
        EmitterData data = GetData(tableID);
        if (data == null || skillData == null)
        {
            Debug.LogWarning("FlyEmitterManager.AddEmitter() no emitter tableID = " + tableID);
            return false;
        }
        for (int i = 0; i < data.amount; i++)
        {
            // 多发子弹在 angle 内平均散开
            float turn = data.amount == 1 ? 0 : -data.angle / 2 + data.angle * i / (data.amount - 1);
            Quaternion rotation = Quaternion.Euler(0, iRole.transform.eulerAngles.y + turn, 0);
            iRole.StartCoroutine(Fly(emitterID, data, iRole, iRole.transform.position, rotation, skillData, iComboIndex));
        }
        return true;
    }

    public void ServerNotifyAddEmitter(GameActor creator, int tableID, int emitterID, Proto_JavaNet.EmitterCreate create)
    {
        EmitterData data = GetData(tableID);
        RoleController role = GameWorld.GlobalBattleManager.GetAcotrGameObject(creator);
        if (data == null || role == null)
        {
            return;
        }
        role.StartCoroutine(Fly(emitterID, data, role, new ServerPoint(create.position).UnityPosition, Quaternion.Euler(0, create.angle, 0), null, 0));
    }

    public void ServerNotifyBulletHit(int emitterID, int mouthID, int bulletIndex, bool isHit)
    {
        List<GameObject> bullets;
        if (!isHit || !mBullets.TryGetValue(emitterID, out bullets) || bulletIndex < 0 || bulletIndex >= bullets.Count)
        {
            return;
        }
        Object.Destroy(bullets[bulletIndex]);
    }

    /// <summary>
    /// Moves one bullet until it has flown its range or is gone; a local bullet (with its skill)
    /// stops at the first live enemy within its radius and hits it through the attack check.
    /// </summary>
    private IEnumerator Fly(int emitterID, EmitterData data, RoleController iRole, Vector3 from, Quaternion rotation, ActorSkill skill, int comboIndex)
    {
        GameObject bullet = new GameObject("Bullet" + emitterID);
        bullet.transform.position = from;
        bullet.transform.rotation = rotation;
        if (!mBullets.ContainsKey(emitterID))
        {
            mBullets[emitterID] = new List<GameObject>();
        }
        mBullets[emitterID].Add(bullet);
        float flown = 0;
        while (bullet != null && flown < data.range)
        {
            float step = data.speed * Time.deltaTime;
            flown += step;
            bullet.transform.position = bullet.transform.position + bullet.transform.forward * step;
            if (skill != null && HitEnemy(iRole, bullet.transform.position, data.radius))
            {
                // 以命中点为中心做一次攻击判定
                SectorModelCollider area = (SectorModelCollider)ModelCollider.CreateModelCollider(eModelColliderType.Sector);
                Vector3 local = Quaternion.Inverse(Quaternion.Euler(0, iRole.transform.eulerAngles.y, 0)) * (bullet.transform.position - iRole.transform.position);
                area.x = local.x;
                area.y = local.z;
                area.radius = data.radius;
                area.angle = 360;
                ComboEventBase hit = Combo.GetComboByID(skill.ComboID).ComboEventList.Find(e => e is ComboEventEmitter && e.comboIndex == comboIndex);
                LocalAttackRangeChecker.CreateAttackChecker(iRole.gameObject.layer, iRole, area, iRole.gameActor, skill, comboIndex, hit, new List<string> { iRole is NPCController ? "Player" : "BrokenEnemy" });
                break;
            }
            yield return null;
        }
        if (bullet != null)
        {
            Object.Destroy(bullet);
        }
    }

    private bool HitEnemy(RoleController iRole, Vector3 position, float radius)
    {
        List<GameActor> targets = GameWorld.GlobalBattle.GetTargetListByRange(iRole.gameActor, float.MaxValue);
        foreach (GameActor target in targets ?? new List<GameActor>())
        {
            RoleController role = GameWorld.GlobalBattleManager.GetAcotrGameObject(target);
            if (role != null && Vector3.Distance(role.Position, position) <= radius + target.GetRadius())
            {
                return true;
            }
        }
        return false;
    }
}
