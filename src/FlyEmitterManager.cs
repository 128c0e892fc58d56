using System;

/// <summary>
/// Creates and runs flying emitters (bullets) from the emitter table, for local and server skills.
/// </summary>
public class FlyEmitterManager : Singleton<FlyEmitterManager>
{
    /// <summary>
    /// ID for the next emitter created on this client.
    /// </summary>
    public int EmitterId
    {
        get { throw new NotImplementedException("[roles]"); }
    }

    /// <summary>
    /// Loads the emitter table (fly_emitter.xml).
    /// </summary>
    public void Load(byte[] bytes)
    {
        throw new NotImplementedException("[roles]");
    }

    /// <summary>
    /// Creates an emitter of table ID tableID fired by a role's skill; false when it cannot.
    /// </summary>
    public bool AddEmitter(ActorSkill skillData, int iComboIndex, RoleController iRole, int tableID, int emitterID)
    {
        throw new NotImplementedException("[roles]");
    }

    public void ServerNotifyAddEmitter(GameActor creator, int tableID, int emitterID, Proto_JavaNet.EmitterCreate create)
    {
        throw new NotImplementedException("[roles]");
    }

    public void ServerNotifyBulletHit(int emitterID, int mouthID, int bulletIndex, bool isHit)
    {
        throw new NotImplementedException("[roles]");
    }
}
