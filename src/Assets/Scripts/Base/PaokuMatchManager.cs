// retrograde: the time race's rules
public class PaokuMatchManager : TimeMatchController
{
}
