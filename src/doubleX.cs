using UnityEngine;
/// <summary>
/// Keeps a double multiplied by a fixed negative factor. The implicit conversions apply and remove
/// the factor, so callers see only the plain value.
/// </summary>
public class doubleX
{
    private double storage = 0;

    private doubleX(double value) 
    {
        storage = value;
    }

    public override string ToString()
    {
        return (storage / -3.198699951171875).ToString("0");
    }

    public static implicit operator doubleX(double value)
    {
        return new doubleX((value * -3.198699951171875)); 
    }

    public static implicit operator double(doubleX value)
    {
        return (value.storage / -3.198699951171875); 
    }
}
