/*
 * Runs one signed and one unsigned Int64 remainder, a float multiply and compare, and a double
 * divide converted to int, printing each result. The unsigned remainder reads -7 as an unsigned
 * 64-bit value, so the two remainder lines print different results.
 */
using System;

var minusSeven = new AccessorFactory.Int64Value(-7);
var ten = new AccessorFactory.Int64Value(10);
Console.WriteLine("-7 % 10, signed: " + AccessorFactory.Int64Value.RemainderInt64(minusSeven, ten, false).ToInt642());
Console.WriteLine("-7 % 10, unsigned: " + AccessorFactory.Int64Value.RemainderInt64(minusSeven, ten, true).ToInt642());

var half = new AccessorFactory.ComparisonBuilder(1.5f);
var four = new AccessorFactory.ComparisonBuilder(4f);
Console.WriteLine("1.5f * 4f: " + AccessorFactory.ComparisonBuilder.MultiplySingle(half, four, false, false).ToSingle());
// CompareSingle returns a flag code, not -1/0/1: the tests show 32 for equal, 2 for greater and 16
// for less, so 1.5 against 4 prints 16.
Console.WriteLine("compare 1.5f with 4f: " + AccessorFactory.ComparisonBuilder.CompareSingle(half, four, false).ToInt322());

var quotient = AccessorFactory.DoubleValue.DivideDouble(new AccessorFactory.DoubleValue(10.0), new AccessorFactory.DoubleValue(2.5), false);
Console.WriteLine("10.0 / 2.5: " + quotient.ToDouble());
// ConvertTo truncates toward zero; the quotient 4.0 prints as 4.
Console.WriteLine("as int: " + quotient.ConvertTo(typeof(int), false));
