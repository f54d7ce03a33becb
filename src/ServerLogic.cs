public class ServerLogic
{
    private ServerLogic() { }
}
