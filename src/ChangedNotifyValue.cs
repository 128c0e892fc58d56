using System;
using System.Collections.Generic;

/// <summary>
/// Remembers the last seen value of getCurrentValue and calls valueChanged when a check finds a
/// different one.
/// </summary>
public class ChangedNotifyValue<T>
{
    public T value;
    public Func<T> getCurrentValue;
    public Action<T> valueChanged;

    public void CheckCurrentValue()
    {
        if (this.getCurrentValue == null)
        {
            return;
        }
        T current = this.getCurrentValue();
        if (EqualityComparer<T>.Default.Equals(current, this.value))
        {
            return;
        }
        this.value = current;
        if (this.valueChanged != null)
        {
            this.valueChanged(current);
        }
    }
}
