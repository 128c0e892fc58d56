/*
 * Tracks one monster body part's hp against the hp it started with. When an hp update crosses half
 * or reaches zero, it asks MsgHandler to play a part destroy animation. The animation is picked
 * from the part id and whether the owning monster is stiff.
 */
using UnityEngine;

/// <summary>
/// 游戏内具体的npc,boss
/// </summary>
public class GameNpcPart
{
    private GameNpc monster;
    private CSVMonster table;
    private int partID;
    private int currentHP;
    /// <summary>
    /// Fixed at the hp given to InitParam. Updates never change it.
    /// </summary>
    private int MaxHP;
    
    public GameNpcPart()
    {
    }
    
    public int CurrentHP
    {
        get { return currentHP; }
        set { currentHP = value; }
    }

    public void InitParam(GameNpc _monster, int _partID, int _currentHP)
    {
        monster = _monster;
        partID = _partID;
        currentHP = _currentHP;
        MaxHP = _currentHP;

        if (monster != null)
        {
            // Row for this part of the owning monster. Without one, the injury check always
            // returns false.
            table = CSVMonster.GetMonster(monster.TableID, partID);
        }
    }

    /// <summary>
    /// 从服务器下来的Npc有几个必须化成字段的属性
    /// </summary>
    /// <param name="data"></param>
    public void Update(Proto_JavaNet.PartObj data)
    {
        // Only hp is copied from the message.
        CurrentHP = data.hp;
    }

    public bool IsDie()
    {
        return currentHP <= 0;
    }
    
    /// <summary>
    /// Sends the part destroy animation once when the part dies or when hp drops from at or above
    /// half max to below it; with max 100, going from 60 to 40 triggers it. While the part stays
    /// dead, later calls do not trigger again.
    /// </summary>
    public bool CheckInjuryAnimPlay(int oldHP)
    {
        if (table == null)
        {
            return false;
        }
        // Integer half, rounded down. With a max of 101 the half is 50, so going from 50 to 49
        // fires but 51 to 50 does not.
        int maxHPHalf = MaxHP / 2;

        // 死亡表现优先级最高
        if ((IsDie() && oldHP > 0) || (oldHP >= maxHPHalf && CurrentHP < maxHPHalf))
        {
            Debug.LogWarning("=========== 检查到部位痛感动画 PartID=" + PartID + ", hp = " + CurrentHP + "/" + MaxHP);
            MsgHandler.NotifyMonsterPartDestroy(monster, (int)GetDestroyAnimID());
            return true;
        }
        return false;
    }

    public int PartID
    {
        get { return partID; }
    }

    public eAnimationState GetDestroyAnimID()
    {
        bool isStiff = monster.FightGameObj.IsStiff;
        // Ids 1 to 9 map to named parts. Any other id, 0 included, falls through to the right-leg
        // animation. A stiff monster gets the stiff variant.
        switch (PartID)
        {
            case 1:
                return !isStiff ? eAnimationState.BossHead : eAnimationState.BossStiffHead;
            case 2:
                return !isStiff ? eAnimationState.BossLeftHand : eAnimationState.BossStiffLeftHand;
            case 3:
                return !isStiff ? eAnimationState.BossRightHand : eAnimationState.BossStiffRightHand;
            case 4:
                return !isStiff ? eAnimationState.BossUpBody : eAnimationState.BossStiffUpBody;
            case 5:
                return !isStiff ? eAnimationState.BossDownBody : eAnimationState.BossStiffDownBody;
            case 6:
                return !isStiff ? eAnimationState.BossLeftLeg : eAnimationState.BossStiffLeftLeg;
            case 7:
                return !isStiff ? eAnimationState.BossRightTail : eAnimationState.BossStiffRightTail;
            case 8:
                return !isStiff ? eAnimationState.BossRightWing : eAnimationState.BossStiffRightWing;
            case 9:
                return !isStiff ? eAnimationState.BossLeftWing : eAnimationState.BossStiffLeftWing;
            default:
                return !isStiff ? eAnimationState.BossRightLeg : eAnimationState.BossStiffRightLeg;
        }
    }
}
