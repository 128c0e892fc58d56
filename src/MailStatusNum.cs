/// <summary>
/// New and total mail counts of one mail type.
/// </summary>
public class MailStatusNum
{
    public e_type_MAIL MailType { get; set; }
    public int NewNum { get; set; }
    public int AllNum { get; set; }

    public static MailStatusNum CreateMailStatusNum(Proto_JavaNet.MailNumObj num)
    {
        MailStatusNum res = new MailStatusNum();
        res.MailType = (e_type_MAIL)num.type;
        res.NewNum = num.newNum;
        res.AllNum = num.allNum;
        return res;
    }
}
