/*
 * Tests the game model directly, with no frames or messages. LoadTables empties each static CSV
 * table, loads the shipped files from Resources/Tables, rebuilds the raid list and makes a new
 * guild, and most tests call it first. The tests then check the rules the tables drive: hero
 * attributes, hero and guild experience, item values, a full save and load, mission conditions,
 * merging a guild message, and combos built from the skill tables. The save test sets its own
 * folder through UNITY_PERSISTENT_DATA and clears it in a finally block.
 */
using System;
using System.IO;
using Proto_JavaNet;
using UnityEngine;
using Xunit;

public class ModelTests
{
    // Clears the static tables and loads the shipped ones from Resources/Tables.
    static void LoadTables()
    {
        // Each table is emptied before its load, so every test sees only the rows read here,
        // whatever an earlier test loaded.
        EngineLoop.Reset();
        CSVHero.CSVDataBase_Heros.Clear();
        CSVHero_exp.CSVDataBase_Hero_exps.Clear();
        CSVBorn_skill.CSVDataBase_Born_skills.Clear();
        CSVBorn_item.CSVDataBase_Born_items.Clear();
        CSVSkill.CSVDataBase_Skills.Clear();
        CSVItem.CSVDataBase_Items.Clear();
        CSVItem_upgrade.CSVDataBase_Item_upgrades.Clear();
        CSVGuild_exp.CSVDataBase_Guild_exps.Clear();
        CSVMission.CSVDataBase_Missions.Clear();
        CSVSkill_combo.CSVDataBase_Skill_combos.Clear();
        CSVSkill_combosetting.CSVDataBase_Skill_combosettings.Clear();
        Assert.True(CSVHero.LoadCSVHero("Tables/hero"));
        Assert.True(CSVHero_exp.LoadCSVHero_exp("Tables/hero_exp"));
        Assert.True(CSVBorn_skill.LoadCSVBorn_skill("Tables/born_skill"));
        Assert.True(CSVBorn_item.LoadCSVBorn_item("Tables/born_item"));
        Assert.True(CSVSkill.LoadCSVSkill("Tables/skill"));
        Assert.True(CSVItem.LoadCSVItem("Tables/item"));
        Assert.True(CSVItem_upgrade.LoadCSVItem_upgrade("Tables/item_upgrade"));
        Assert.True(CSVGuild_exp.LoadCSVGuild_exp("Tables/guild_exp"));
        Assert.True(CSVMission.LoadCSVMission("Tables/mission"));
        Assert.True(CSVSkill_combo.LoadCSVSkill_combo("Tables/skill_combo"));
        Assert.True(CSVSkill_combosetting.LoadCSVSkill_combosetting("Tables/skill_combosetting"));
        // The raid list is built after the mission table loads, because each Raid carries its
        // CSVMission row as RaidTable.
        Raid.InitRaidList();
        // Gives a fresh guild, which GameWorld.MyGuild returns from here on.
        Singleton<GameWorld>.Instance.CreateMyGuild();
    }

    static GameHero NewGuildHero(int heroID)
    {
        // Creates a hero from the loaded hero table and adds it to the current guild, so the
        // guild's lookups find it.
        GameHero hero = Singleton<ServerHeroManager>.Instance.CreateHero(heroID);
        Singleton<ServerGuildManager>.Instance.AddNewHeroToGuild(hero);
        return hero;
    }

    [Fact]
    public void HeroAttributesFollowTableRowLevelAndWornItems()
    {
        LoadTables();
        GameHero hero = GameHero.CreateTableHero(1001, e_type_heroGrade.Grade_D);
        // A RoleID is needed because worn items are matched to a hero by RoleID.
        hero.RoleID = 7;
        // hero.txt: d100_nstr 1250, grow 75 -> 12.5 rounds to 13 at level 1, 15.5 to 16 at level 5.
        Assert.Equal(13, hero.GetAttribute(GameActor.Attribute_Type.Str));
        hero.Level = 5;
        Assert.Equal(16, hero.GetAttribute(GameActor.Attribute_Type.Str));
        Assert.Equal(42, hero.GetAttribute(GameActor.Attribute_Type.Atk));   // 30 + 3 * 4

        // The Iron Sword adds Attack +10% and then +15, but only while this hero wears it.
        GameWorld.MyGuild.AddHero(hero);
        ActorItem sword = ActorItem.CreateRewardItem(2001, 1);
        // The IndexID is set by hand because the item goes straight into the guild, not through
        // the server item manager.
        sword.IndexID = 1;
        GameWorld.MyGuild.AddItem(sword);
        // Still 42: the sword is in the pack, with no RoleID pointing at this hero.
        Assert.Equal(42, hero.GetAttribute(GameActor.Attribute_Type.Atk));
        sword.RoleID = hero.RoleID;
        // 42 × 1.1 = 46.2, plus 15 gives 61.2, shown as 61.
        Assert.Equal(61, hero.GetAttribute(GameActor.Attribute_Type.Atk));   // 42 * 1.1 + 15

        // The C grade row has its own values.
        GameHero heroC = GameHero.CreateTableHero(1001, e_type_heroGrade.Grade_C);
        // The C grade row gives 14 at level 1, against 13 for the D grade row.
        Assert.Equal(14, heroC.GetAttribute(GameActor.Attribute_Type.Str));
    }

    [Fact]
    public void ExpPastTheTableNeedRaisesLevelUntilTheTop()
    {
        LoadTables();
        GameHero hero = NewGuildHero(1001);
        ServerHeroManager heroManager = Singleton<ServerHeroManager>.Instance;

        heroManager.GainExp(hero.RoleID, 380);      // 100 to level 2, 250 to level 3, 30 left
        Assert.Equal(3, hero.Level);
        Assert.Equal(30, hero.CurExp);
        // At level 3, AllTalent and RemainTalentPoint are both 3, and no point has been spent yet.
        Assert.Equal(3, hero.AllTalent);
        Assert.Equal(3, hero.RemainTalentPoint);

        heroManager.GainExp(hero.RoleID, 100000);   // level 6 has no need (exp 0): the top
        Assert.Equal(6, hero.Level);
    }

    [Fact]
    public void GuildExpPastTheLastRowKeepsTheTopLevel()
    {
        LoadTables();
        GameGuild guild = GameWorld.MyGuild;
        // Level 4 puts the guild one row below the last row of the table.
        guild.Level = 4;

        // guild_exp.txt: 1000 to level 5, the last row; its need of 99999999 raises nothing.
        Singleton<ServerGuildManager>.Instance.GainExp(1000 + 99999999);

        Assert.Equal(5, guild.Level);
        Assert.Equal(99999999, guild.CurExp);
        Assert.Equal(99999999, guild.MaxExp);
    }

    [Fact]
    public void ItemPowerFightValueAndIntensifyPriceFollowTables()
    {
        LoadTables();
        // The item is filled from a network Item message, as a server reply would fill it.
        ActorItem sword = ActorItem.CreateItem();
        Item data = new Item();
        data.id = 5;
        data.modelId = 2001;
        data.quality = 1;
        data.intensCount = 2;
        data.qualityRandomValue = 80;
        data.qualityRandomValue2 = 50;
        data.inlayCount = 1;
        data.attrPower = 120;
        data.attrPowerValue = 8;
        // Every field set on data above feeds the power, fight value and price below.
        sword.UpdateAttributeByJava(data);

        // Attack: power1 15 + 80% of 20 + 2 x 50% of 5 + gem 8.
        Assert.Equal(44f, sword.GetPowerValue(120));
        Assert.Equal(10f, sword.GetPowerValue(121));
        Assert.Equal(5f, sword.GetPowerValue((int)e_type_power.ePower_DmgMonster));
        // A power the sword lacks reads as 0 rather than failing.
        Assert.Equal(0f, sword.GetPowerValue((int)e_type_power.ePower_DmgPlayer));
        // (degree 1 + 1) * 2 * (grade 1 + 1) * level 3 + 1 gem.
        Assert.Equal(25, sword.GetFightValue());
        // The price depends on the item and its intensify count of 2.
        Assert.Equal(200, sword.GetIntensifyPrice());

        ActorItem helm = ActorItem.CreateRewardItem(2101, 1);
        Assert.Equal(30, helm.GetIntensifyPrice());
        // A message that sets only intensCount is enough to change the helm's price.
        helm.UpdateAttributeByJava(new Item { intensCount = 5 });
        Assert.Equal(-1, helm.GetIntensifyPrice());
    }

    [Fact]
    public void SavedGuildLoadsBackWithHeroesSkillsItemsMoneySlotsAndMissions()
    {
        LoadTables();
        // A GUID-named temp folder keeps this save apart from every other test's.
        string folder = Path.Combine(Path.GetTempPath(), "model-save-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", folder);
        // The finally block clears the variable and deletes the folder even when an assert fails.
        try
        {
            GameGuild guild = GameWorld.MyGuild;
            guild.GlobalID = 1;
            guild.Level = 2;
            guild.Money1 = 1234;
            guild.Money3 = 77;
            guild.Elite = 5;
            GameHero knight = NewGuildHero(1001);
            GameHero mage = NewGuildHero(1002);
            knight.Level = 3;
            knight.AddSkill(ActorSkill.CreateActorSkill(10012, 2));
            // Slot 1 holds the mage, slot 2 the knight, and slot 3 stays empty, which the loaded
            // team must repeat.
            guild.FightHeroID1 = mage.RoleID;
            guild.FightHeroID2 = knight.RoleID;
            // Adds guild skill 90001 at level 2 in position 3.
            guild.AddSkill(GuildSkill.CreateGuildSkill(3, 90001, 2));
            Singleton<ServerItemManager>.Instance.DoAddItemToGuild(3101, 7);
            // Raid 1 is finished twice with a best rating of 3, which comes back below as
            // Rating_A.
            Raid.GetRaidByID(1).update(new TaskObj { pointsid = 1, finishedTimes = 2, allFinishedTimes = 2, maxPoint = 900, maxRating = 3 });

            Singleton<SaveLoad>.Instance.SaveGame();
            // A new guild and a rebuilt raid list drop every value held in memory, so whatever
            // shows up after the load came from the save file.
            Singleton<GameWorld>.Instance.CreateMyGuild();
            Raid.InitRaidList();
            Singleton<SaveLoad>.Instance.LoadGame();

            GameGuild loaded = GameWorld.MyGuild;
            Assert.NotSame(guild, loaded);
            Assert.Equal(2, loaded.Level);
            Assert.Equal(1234, loaded.Money1);
            Assert.Equal(77, loaded.Money3);
            Assert.Equal(5, loaded.Elite);
            Assert.Equal(300, loaded.MaxExp);
            GameHero[] team = loaded.GetBattleHeroArray();
            Assert.Equal(1002, team[0].TableID);
            Assert.Equal(1001, team[1].TableID);
            Assert.Null(team[2]);
            // The captain is the hero in slot 1.
            Assert.Same(team[0], loaded.CaptainHero);
            GameHero knightLoaded = team[1];
            Assert.Equal(3, knightLoaded.Level);
            Assert.Equal(2, knightLoaded.GetSkillById(10012).BaseLevel);
            // After the load, the knight has a skill in the attack position again.
            Assert.NotNull(knightLoaded.GetSkillByPos(e_type_skill_usePos.pos_attack));
            Assert.Equal(2, loaded.GetItemListByRoleId(knightLoaded.RoleID).Count);   // born sword and helm
            Assert.Equal(7, loaded.GetItemCount(3101));
            Assert.Equal(2, loaded.GetSkillByPos(3).BaseLevel);
            // The stored value is 1000 hundredths, read back as 10.
            Assert.Equal(10f, loaded.GetSkillPowerValue(121));   // 1000 hundredths
            Raid raid = Raid.GetRaidByID(1);
            Assert.Equal(2, raid.AllFinishCount);
            Assert.Equal(e_type_RaidRating.Rating_A, raid.Rating);

            // Deleting the record also clears raid 1's progress in memory.
            Singleton<SaveLoad>.Instance.DelectRecord();
            Assert.False(Raid.GetRaidByID(1).isComplete);
            Singleton<GameWorld>.Instance.CreateMyGuild();
            // With no record left, the load leaves the new guild without heroes.
            Singleton<SaveLoad>.Instance.LoadGame();
            Assert.Empty(GameWorld.MyGuild.GetAllHeroList());
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", null);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void MissionConditionsDecideShowingAndAccepting()
    {
        LoadTables();
        GameGuild guild = GameWorld.MyGuild;
        // Guild level 1 is below what the wolf den needs before it can be taken.
        guild.Level = 1;
        Raid wolves = Raid.GetRaidByID(2);
        CSVMission row = wolves.RaidTable;

        // Shown once the goblin camp is done; taken at guild level 2 with 2 iron ore.
        Assert.False(wolves.CheckCondition(row.show_type1, row.req_data1, row.req_count1));
        Raid.GetRaidByID(1).update(new TaskObj { pointsid = 1, finishedTimes = 1, allFinishedTimes = 1 });
        Assert.True(wolves.CheckCondition(row.show_type1, row.req_data1, row.req_count1));

        Assert.False(wolves.CheckCondition(row.req_type2, row.req_data2, row.req_count2));
        guild.Level = 2;
        Assert.True(wolves.CheckCondition(row.req_type2, row.req_data2, row.req_count2));
        Singleton<ServerItemManager>.Instance.DoAddItemToGuild(3101, 1);
        // A single iron ore is not enough; the second one below meets the need of 2.
        Assert.False(wolves.CheckCondition(row.req_type3, row.req_data3, row.req_count3));
        Singleton<ServerItemManager>.Instance.DoAddItemToGuild(3101, 1);
        Assert.True(wolves.CheckCondition(row.req_type3, row.req_data3, row.req_count3));

        // The quarry shows after a B rating or better on the wolf den.
        Raid quarry = Raid.GetRaidByID(3);
        CSVMission quarryRow = quarry.RaidTable;
        // Rating C on the wolf den does not show the quarry; rating B does.
        wolves.update(new TaskObj { pointsid = 2, allFinishedTimes = 1, maxRating = (int)e_type_RaidRating.Rating_C });
        Assert.False(quarry.CheckCondition(quarryRow.show_type1, quarryRow.req_data1, quarryRow.req_count1));
        wolves.update(new TaskObj { pointsid = 2, allFinishedTimes = 2, maxRating = (int)e_type_RaidRating.Rating_B });
        Assert.True(quarry.CheckCondition(quarryRow.show_type1, quarryRow.req_data1, quarryRow.req_count1));
    }

    [Fact]
    public void GuildMessageChangesOnlyTheValuesSent()
    {
        // This test does not call LoadTables: merging a guild message needs no table.
        GameGuild guild = new GameGuild();
        guild.Level = 3;
        guild.Money1 = 50;
        guild.FightHeroID2 = 4;
        // money1 and fightHeroId2 are sent as 0 and overwrite 50 and 4. Level is not sent, so it
        // stays 3. A zero that is sent counts as a value, unlike a field that is left unset.
        guild.UpdateAttributeByJava(new Guild { name = "Wolves", money1 = 0, fightHeroId2 = 0 });
        Assert.Equal("Wolves", guild.Name);
        Assert.Equal(3, guild.Level);
        Assert.Equal(0, guild.Money1);
        Assert.Equal(0, guild.FightHeroID2);
    }

    [Fact]
    public void CombosAreBuiltFromTheTablesInTimeOrder()
    {
        LoadTables();
        // Builds every combo from the skill combo tables loaded above.
        Combo.InitAllComboList();
        Combo slash = Combo.GetComboByID(1001);
        Assert.Equal(101, slash.FirstAnimeID);
        Assert.Equal(1000, slash.BreakTime);
        // The events are listed sorted by eventTime.
        Assert.Equal(new[] { 200f, 650f, 900f, 1000f }, slash.ComboEventList.ConvertAll(e => e.eventTime).ToArray());
        Assert.IsType<ComboEventAnimShift>(slash.ComboEventList[2]);
        // The slash's first attack has exactly one collider, a box 1.5 wide.
        ModelCollider first = Assert.Single(slash.GetFirstAttackColliderList());
        BoxModelCollider box = Assert.IsType<BoxModelCollider>(first);
        Assert.Equal(1.5f, box.w);

        // The whirlwind's first segment holds two attacks; its status event comes first.
        Combo whirlwind = Combo.GetComboByID(1002);
        Assert.IsType<ComboEventStatus>(whirlwind.ComboEventList[0]);
        Assert.Equal(2, whirlwind.GetFirstAttackColliderList().Count);
        // An ID with no table row gives null.
        Assert.Null(Combo.GetComboByID(9999));
    }
}
