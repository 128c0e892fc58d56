/*
 * Checks the table loaders against fixture files in the output Data folder. Each test clears the
 * loader's static dictionary, loads the bytes and looks rows up by one key or by two. A false
 * return from a loader marks a file with a bad row.
 */
using System;
using System.IO;
using Xunit;

public class TableTests
{
    static byte[] Data(string name)
    {
        return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", name));
    }

    [Fact]
    public void OneKeyTableLoadsAndFindsRowByKey()
    {
        CSVHero_exp.CSVDataBase_Hero_exps.Clear();
        Assert.True(CSVHero_exp.LoadCSVHero_exp(Data("hero_exp.txt")));
        Assert.Equal(250, CSVHero_exp.GetHero_exp(2).exp);
        Assert.Null(CSVHero_exp.GetHero_exp(9));
        Assert.Equal(500, CSVLoader.GetHeroExpMax(3));
        // A level with no row, such as 4, gives 0 rather than an error.
        Assert.Equal(0, CSVLoader.GetHeroExpMax(4));
    }

    [Fact]
    public void TwoKeyTableFindsRowByBothKeys()
    {
        CSVBorn_skill.CSVDataBase_Born_skills.Clear();
        Assert.True(CSVBorn_skill.LoadCSVBorn_skill(Data("born_skill.txt")));
        Assert.Equal(2002, CSVBorn_skill.GetBorn_skill(1001, 1).skillid);
        Assert.Equal(2, CSVBorn_skill.GetBorn_skill(1002, 0).skilllv);
        Assert.Null(CSVBorn_skill.GetBorn_skill(1002, 1));
        // The combined key depends on argument order, so (1, 2) and (2, 1) name different rows.
        Assert.NotEqual(CSVLoader.GetTwoKey(1, 2), CSVLoader.GetTwoKey(2, 1));
    }

    [Fact]
    public void BadRowMakesLoaderReportFailure()
    {
        CSVBorn_skill.CSVDataBase_Born_skills.Clear();
        Assert.False(CSVBorn_skill.LoadCSVBorn_skill(Data("born_skill_bad.txt")));
    }
}
