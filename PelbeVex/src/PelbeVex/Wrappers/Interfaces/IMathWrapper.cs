/*
 * Rounding, absolute value, ceiling, floor, min, max and truncation; Round defaults to
 * MidpointRounding.ToEven, under which 2.5 gives 2 and 3.5 gives 4.
 */
using System;

namespace PelbeVex.Wrappers.Interfaces;

public interface IMathWrapper
{
    double Round(double value, int digits, MidpointRounding mode = MidpointRounding.ToEven);
    double Round(double value, MidpointRounding mode = MidpointRounding.ToEven);
    double Abs(double value);
    double Ceiling(double a);
    double Floor(double d);
    double Min(double val1, double val2);
    int Min(int val1, int val2);
    double Max(double val1, double val2);
    int Max(int val1, int val2);
    double Truncate(double d);
}
