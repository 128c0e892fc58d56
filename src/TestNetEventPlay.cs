/*
 * Replays scripted network events on the actor held by this GameObject's RoleController, without a
 * server. Pressing A closes the Service connection and clears the AI state of all own players and
 * NPCs. Pressing B runs every string in eventParamList, in list order, through ParseNetEvent. That
 * method splits each string on commas and sends mov, turn, skill and play commands to the matching
 * MsgHandler entry points. Positions and angles that a command does not give are taken from this
 * object's transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestNetEventPlay : MonoBehaviour {

    private GameActor actor;
    /// <summary>
    /// Each entry is one command: the keyword followed by comma-separated integers, for example
    /// mov,100,200 or turn,90,45.
    /// </summary>
    public List<string> eventParamList = new List<string>();

	// Use this for initialization
	void Start () 
    {
        RoleController roleController = gameObject.GetComponent<RoleController>();
        if (roleController == null)
        {
            Debug.LogWarning(" TestNetEventPlay, roleController is null!!!!!");
            return;
        }
        // Stays null when no RoleController is attached; the B key checks this before parsing.
        actor = roleController.gameActor;
	}
    /// <summary>
    /// 解析网络事件.
    /// </summary>
    private void ParseNetEvent()
    {
        for (int index = 0; index < eventParamList.Count; index++)
        {
            string paramString = eventParamList[index];
            // Tokens are not trimmed and keywords are compared case-sensitively, so "mov" matches
            // but " mov" or "Mov" is skipped.
            string[] paramList = paramString.Split(',');
            if (paramList.Length <= 0)
            {
                continue;
            }

            //当前位置格式是: 指令,参数1,参数2...
            string commond = paramList[0];
            if (string.IsNullOrEmpty(commond))
            {
                continue;
            }

            if (commond.Equals("mov"))
            {
                ParseMov(paramList);
            }
            else if (commond.Equals("turn"))
            {
                ParseTurn(paramList);
            }
            else if (commond.Equals("skill"))
            {
                ParseAttackStart(paramList);
            }
            else if (commond.Equals("play"))
            {
                ParseAnimationPlay(paramList);
            }
            else if (commond.Equals("hit"))
            {
            }
        }
    }
    /// <summary>
    /// 解析技能起手.
    /// </summary>
    /// <param name="paramList"></param>
    private void ParseAttackStart(string[] paramList)
    {
        if (paramList.Length < 3)
        {
            return;
        }
        //获取技能Id
        int skillId = 0;
        // int.TryParse leaves 0 for a bad token, so skill,abc,2 plays skill 0 at level 2.
        int.TryParse(paramList[1], out skillId);

        //获取技能等级
        int skillLevel = 0;
        int.TryParse(paramList[2], out skillLevel);

        Debug.Log("====> 测试事件 - 技能起手: skillId = " + skillId +",skillLevel =" + skillLevel);

        // Start position and facing come from the transform at replay time, not from the event
        // string.
        SingHandleData singHandleData = SingHandleData.parseTestData(actor, skillId, skillLevel,
            new ServerPoint(gameObject.transform.position), new ServerAngle(gameObject.transform.rotation).angle);
        MsgHandler.doAttackSingResult(singHandleData);
    }
    /// <summary>
    /// 解析播放动画.
    /// </summary>
    /// <param name="paramList"></param>
    private void ParseAnimationPlay(string[] paramList)
    {
        // Needs the keyword, a state id and a loop count, for example play,5,1 for state 5 with
        // loop count 1.
        if (paramList.Length < 3)
        {
            return;
        }
        //获取动画状态Id
        int animeStateId = 0;
        int.TryParse(paramList[1], out animeStateId);

        //获取循环次数
        int loopTime = 0;
        int.TryParse(paramList[2], out loopTime);

        Debug.Log("====> 测试事件 - 播放动画: animeStateId = " + animeStateId + ",loopTime =" + loopTime);

        MsgHandler.doAnimationPlayResult(actor, animeStateId, loopTime, new ServerPoint(gameObject.transform.position), new ServerAngle(gameObject.transform.rotation));
        
    }
    
    /// <summary>
    /// 解析转向新方向.
    /// </summary>
    /// <param name="paramList"></param>
    private void ParseTurn(string[] paramList)
    {
        if (paramList.Length < 2)
        {
            return;
        }
        //获取目标方向
        int angle = 0;
        int.TryParse(paramList[1], out angle);

        //获取速度
        int speed = 90;
        if (paramList.Length > 2)
        {
            // A failed TryParse leaves 0, so speed is reset to 90: turn,180,x turns to 180 at
            // speed 90, the same as turn,180.
            if (!int.TryParse(paramList[2], out speed)) speed = 90;
        }

        Debug.Log("====> 测试事件 - 转向新的角度: " + angle + ", 速度 = " + speed);

        MsgHandler.doActorTurnDirection(actor, 
            angle,
            new ServerPoint(gameObject.transform.position), speed);
    }
    
    /// <summary>
    /// 解析移动指令.
    /// </summary>
    /// <param name="paramList"></param>
    private void ParseMov(string[] paramList)
    {
        // Coordinates are read in pairs starting at token 1. For mov,100,200,-1,0,300 the
        // waypoints are (100,200) and the current position in place of (-1,0); the lone 300 has no
        // partner and is dropped.
        List<ServerPoint> moveList = new List<ServerPoint>();
        string posString = string.Empty;
        //添加路点.
        for (int index = 1; index < paramList.Length; index += 2)
        {
            if (index + 1 >= paramList.Length)
            {
                break;
            }
            int x = 0;
            int y = 0;
            //解析XY坐标
            int.TryParse(paramList[index], out x);
            int.TryParse(paramList[index + 1], out y);
            
            //坐标小于0 则默认是当前位置.
            if (x < 0 || y < 0)
            {
                // A bad token parses to 0, not to a negative number, so it yields coordinate 0
                // rather than the current position.
                ServerPoint curServerPos = new ServerPoint(gameObject.transform.position);
                x = curServerPos.x;
                y = curServerPos.y;
            }
            
            ServerPoint serverPos = new ServerPoint(x, y);
            posString += "(" + x + "," + y + "),";
            moveList.Add(serverPos);
           
        }
        Debug.Log("====> 测试事件 - 移动: " + posString);

        //调用移动.
        MsgHandler.doRoleMove(moveList, actor);
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Disconnecting and clearing every AI state lets only the replayed events drive the
            // actors, as the message below tells the user.
            Singleton<Service>.Instance.Close();
            if (GameWorld.GlobalBattle != null)
            {
                List<GameActor> actorList = GameWorld.GlobalBattle.allMyPlayers;
                if (actorList != null)
                {
                    for (int index = 0; index < actorList.Count; index++)
                    {
                        GameActor actor = actorList[index];
                        if (actor == null)
                        {
                            continue;
                        }
                        actor.ClearDataAIState();
                    }
                }

                actorList = GameWorld.GlobalBattle.allNPCs;
                if (actorList != null)
                {
                    for (int index = 0; index < actorList.Count; index++)
                    {
                        GameActor actor = actorList[index];
                        if (actor == null)
                        {
                            continue;
                        }
                        actor.ClearDataAIState();
                    }
                }
            }
           
            
            MessageBox messageBox = new MessageBox();
            messageBox.Show("已断开网络以及停止所有AI,可以脱机模拟网络event了!");
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
           
            // Stops with a message when Start found no RoleController.
            if (actor == null)
            {
                MessageBox messageBox = new MessageBox();
                messageBox.Show("gameActor为null，请检查后再测试！");
                return;
            }

            ParseNetEvent();
            // The count is the list size, which includes entries skipped as unknown or too short.
            Debug.Log("成功录入" + eventParamList.Count +"个事件到当前模型，请认真查看场景播放！");
        }
	}
}
