/// <summary>
/// Animation states by id, as the combo tables and server messages give them. 0 is no animation
/// (a skill whose first id is 0 or less is refused). The name is the stateName that
/// MotionNamePair maps to a motion.
/// </summary>
public enum eAnimationState
{
    Standby_1 = 1,
    Idle_1 = 2,
    Idle_2 = 3,
    TurnLeft = 4,
    TurnRight = 5,
    Opening = 6,
    Victory = 7,
    Fail = 8,
    Death = 9,
    LvUp = 10,
    InjuredUp = 11,
    InjuredFlyingDown = 12,
    InjuredFlyingColliding = 13,
    InjuredFlyingSafe = 14,
    InjuredFlyingSafePoseUp = 15,
    // Part breaks, in the order of the monster part ids 1..10 (GameNpcPart.GetDestroyAnimID).
    BossHead = 16,
    BossLeftHand = 17,
    BossRightHand = 18,
    BossUpBody = 19,
    BossDownBody = 20,
    BossLeftLeg = 21,
    BossRightTail = 22,
    BossRightWing = 23,
    BossLeftWing = 24,
    BossRightLeg = 25,
    // The same part breaks while the monster is stiff.
    BossStiffHead = 26,
    BossStiffLeftHand = 27,
    BossStiffRightHand = 28,
    BossStiffUpBody = 29,
    BossStiffDownBody = 30,
    BossStiffLeftLeg = 31,
    BossStiffRightTail = 32,
    BossStiffRightWing = 33,
    BossStiffLeftWing = 34,
    BossStiffRightLeg = 35
}
