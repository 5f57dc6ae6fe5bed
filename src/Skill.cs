/// <summary>
/// A buyable upgrade whose level runs from currentLevel up to maxLevel; levelUp raises it by one
/// and hands the new level to the subclass's applyLevel.
/// </summary>
public abstract class Skill {

    public int maxLevel;
    public int currentLevel;
    public int basePrice;

    public Skill(int maxLevel, int currentLevel, int basePrice) {
        this.maxLevel = maxLevel;
        this.currentLevel = currentLevel;
        this.basePrice = basePrice;
    }

    public int getCurrentLevel() {
        return currentLevel;
    }

    public int getPriceForNextLevel() {
        // At maxLevel no level is left to buy, so no money reaches the price.
        if (currentLevel >= maxLevel)
            return int.MaxValue;

        // The price grows with the level; for the shotgun, base 500 at level 0 gives 500 for level
        // 1.
        return basePrice * (currentLevel + 1);
    }

    /// <summary>
    /// At the cap nothing changes and applyLevel is not called.
    /// </summary>
    public void levelUp() {
        if (currentLevel < maxLevel) {
            currentLevel++;
            applyLevel(currentLevel);
        }
    }

    public abstract void applyLevel(int level);
}
