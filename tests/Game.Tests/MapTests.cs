/*
 * Loads map 77 from its resource file and checks its size, each cell's value, the value outside
 * the grid, and that a missing map gives null.
 */
using Xunit;

public class MapTests
{
    [Fact]
    public void MapFileAnswersPassOrBlockPerCellAndBlockOutside()
    {
        // Resources/mapData/map77.bytes: 3 x 2 cells, 0 passes and 1 blocks.
        GameMap map = GameMap.LoadMap(77);
        Assert.Equal(3, map.GridWidthCount);
        Assert.Equal(2, map.GridHeightCount);
        Assert.Equal(0, map.GetGridValue(0));
        Assert.Equal(1, map.GetGridValue(1));
        // A 3 x 2 map has cells 0 to 5, so 5 is the last cell, while 6 and -1 fall outside and
        // read as blocked.
        Assert.Equal(1, map.GetGridValue(5));
        Assert.Equal(1, map.GetGridValue(6));
        Assert.Equal(1, map.GetGridValue(-1));
        Assert.Null(GameMap.LoadMap(78));
    }
}
