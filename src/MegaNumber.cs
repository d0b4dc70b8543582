/*
 * Stores large non-negative quantities as a mantissa times a power of 1000. The ulong value holds
 * the mantissa scaled by 10^9, and step holds the exponent, so 2.5 thousand is 2500000000 at step
 * 1. The arithmetic methods call Fixed to rescale the pair so the mantissa lands in [1, 1000), and
 * the comparison operators rely on that when they order by step first. The operators copy the
 * struct and then call the mutating methods.
 */
using System;
using UnityEngine;


public struct MegaNumber
{
    /// <summary>
    /// precision indexes pow1000, so value carries the mantissa times 1000^3 = 10^9.
    /// </summary>
    static readonly ushort precision = 3;

    static readonly ulong[] pow1000 =
    {
        1,
        1000,
        1000000,
        1000000000,
        1000000000000,
        1000000000000000,
        1000000000000000000
    };

    ulong value;
    ushort step;

    /// <summary>
    /// Expects the "value_step" text that ToString writes; without an underscore sub[1] does not
    /// exist and the indexing throws.
    /// </summary>
    MegaNumber(string s)
    {
        string[] sub = s.Split('_');
        value = ulong.Parse(sub[0]);
        step = ushort.Parse(sub[1]);
    }

    public MegaNumber(float value, ushort step)
    {
        // The sign is dropped and the magnitude is capped at 999.999 before scaling, so 2.5f
        // becomes 2500000000; Fixed does not run here.
        this.value = (ulong) (Math.Min(Math.Abs(value), 999.999f) * (float) pow1000[precision]);
        this.step = step;
    }

    public static bool operator >(MegaNumber lhs, MegaNumber rhs)
    {
        // Ordering by step first only gives a true order while both values sit in the same
        // normalized mantissa range.
        return lhs.step > rhs.step || (lhs.step == rhs.step && lhs.value > rhs.value);
    }

    public static bool operator <(MegaNumber lhs, MegaNumber rhs)
    {
        return rhs > lhs;
    }

    public static bool operator ==(MegaNumber lhs, MegaNumber rhs)
    {
        return !(rhs > lhs) && !(rhs < lhs);
    }

    public static bool operator !=(MegaNumber lhs, MegaNumber rhs)
    {
        return rhs > lhs || rhs < lhs;
    }

    public static bool operator >=(MegaNumber lhs, MegaNumber rhs)
    {
        return (lhs > rhs || rhs == lhs);
    }

    public static bool operator <=(MegaNumber lhs, MegaNumber rhs)
    {
        return (lhs < rhs || rhs == lhs);
    }

    public static MegaNumber operator +(MegaNumber a, MegaNumber b)
    {
        // a is a copy of the caller's operand, so the mutation leaves the left operand untouched.
        a.Add(b);
        return a;
    }

    public static MegaNumber operator -(MegaNumber a, MegaNumber b)
    {
        a.subtract(b);
        return a;
    }

    public static MegaNumber operator *(float d, MegaNumber a)
    {
        a.multiply(d);
        return a;
    }

    public static MegaNumber operator *(MegaNumber a, float d)
    {
        return d * a;
    }

    public static MegaNumber operator /(MegaNumber a, float d)
    {
        a.divide(d);
        return a;
    }

    public static MegaNumber zero
    {
        get { return new MegaNumber();}
    }

    public float floatValue
    {
        get { return value / pow1000[precision] + (float) (value % pow1000[precision] / pow1000[precision-1]) / 1000f; }
    }

    public int currentStep
    {
        get { return step;}
    }

    /// <summary>
    /// Finds the smallest i with value below 1000^i; i = 4 means value is already in [10^9, 10^12).
    /// Otherwise value moves by 1000^(i-4) and step moves the opposite way; a shift below step zero
    /// gives zero.
    /// </summary>
    void Fixed()
    {
        if (value == 0)
            step = 0;
        else
        {
            int stepDiff = 0;
            for (int i = 1, cnt = pow1000.Length; i < cnt; i++)
                if (value / pow1000[i] == 0)
                {
                    stepDiff = i - 1 - precision;
                    break;
                }

            if (stepDiff != 0)
            {
                if (stepDiff > 0)
                {
                    step += (ushort) stepDiff;
                    value /= pow1000[stepDiff];
                }
                else
                {
                    stepDiff = -stepDiff;
                    if (step < stepDiff)
                    {
                        step = 0;
                        value = 0;
                    }
                    else
                    {
                        step -= (ushort) stepDiff;
                        value *= pow1000[stepDiff];
                    }
                }
            }
        }
    }

    public void Add(MegaNumber megaNumber)
    {
        MegaNumber bigger, smaller;
        if (this < megaNumber)
        {
            bigger = megaNumber;
            smaller = this;
        }
        else
        {
            bigger = this;
            smaller = megaNumber;
        }

        // A gap of seven or more steps skips the smaller operand. Otherwise it is truncated to the
        // bigger scale: 500 at step 0 plus 2 at step 1 adds 5*10^8, giving 2.5 at step 1.
        if (bigger.step - smaller.step < pow1000.Length)
            bigger.value += smaller.value / pow1000[bigger.step - smaller.step];

        step = bigger.step;
        value = bigger.value;
        Fixed();
    }

    public void subtract(MegaNumber megaNumber)
    {
        // Results that would be zero or negative clamp to zero. Example: 1 at step 1 minus 999 at
        // step 0 leaves 10^6, which Fixed turns into 1 at step 0.
        if (this > megaNumber)
        {
            if (step - megaNumber.step < pow1000.Length) {
                value -= megaNumber.value/pow1000[step - megaNumber.step];
                Fixed();
            }
        }
        else
        {
            value = 0;
            Fixed();
        }
    }

    public void multiply(double v)
    {
        // Factors above 1000 move into step, which keeps value * v far below the ulong range.
        while (v > pow1000[1])
        {
            v /= pow1000[1];
            step++;
        }

        value = (ulong) (value * v);
        Fixed();
    }

    public void divide(double v)
    {
        value = (ulong) (value / v);
        Fixed();
    }

    public static MegaNumber Parse(string s)
    {
        return new MegaNumber(s);
    }

    public override string ToString()
    {
        // Writes the raw internal pair rather than a readable number; Parse reverses it.
        return string.Format("{0}_{1}", value, step);
    }

    public override bool Equals(object obj)
    {
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
