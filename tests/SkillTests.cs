using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SkillTests
{
    [Fact]
    public void SkillAtMaxLevelHasNoPriceAndStays()
    {
        Skill s = new Skills().getSkill(Skills.SHOTGUN);
        s.currentLevel = s.maxLevel;
        s.levelUp();
        Assert.Equal(1, s.getCurrentLevel());
        Assert.Equal(int.MaxValue, s.getPriceForNextLevel());
    }
}
