public class MailManager
{
    private MailManager() { }
}
