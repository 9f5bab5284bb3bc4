public class EquipPart
{
    public int CarID;
    public int testCarID = -1;
}

public class UserMod
{
    public EquipPart equipParts = new EquipPart();
}

public class Player
{
    private static Player instance;

    public UserMod UserMod = new UserMod();

    public static Player GetInstance()
    {
        if (instance == null)
        {
            instance = new Player();
        }
        return instance;
    }
}
