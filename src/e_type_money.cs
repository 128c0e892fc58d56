/// <summary>
/// Currency of a price, numbered like the money1..money3 table columns.
/// </summary>
public enum e_type_money
{
    moneyType_money1 = 1,
    moneyType_money3 = 3
}
