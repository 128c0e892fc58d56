/// <summary>
/// An amount of one kind of money.
/// </summary>
public class Money
{
    public e_type_money type;
    public int amount;

    public Money(e_type_money type, int amount)
    {
        this.type = type;
        this.amount = amount;
    }
}
