// Stand-in for the Rationals library's Rational (exact fractions over BigInteger), written for this program: only the members it calls.
using System;
using System.Globalization;
using System.Numerics;

namespace Rationals
{
    /// <summary>
    /// An exact fraction. The default value is zero. ToString writes "3/4", or "2" for a whole
    /// number, and Parse reads that back.
    /// </summary>
    public struct Rational
    {
        // A zero denominator only occurs in the default value, which stands for 0/1.
        private readonly BigInteger numerator;
        private readonly BigInteger denominator;

        public Rational(BigInteger numerator, BigInteger denominator)
        {
            if (denominator.IsZero)
            {
                throw new DivideByZeroException("A rational number cannot have a zero denominator.");
            }
            this.numerator = numerator;
            this.denominator = denominator;
        }

        public static Rational Zero
        {
            get { return new Rational(BigInteger.Zero, BigInteger.One); }
        }

        /// <summary>
        /// The same value reduced to lowest terms with a positive denominator, e.g. 6/8 gives 3/4
        /// and 0/5 gives 0.
        /// </summary>
        public Rational CanonicalForm
        {
            get
            {
                BigInteger num = numerator;
                BigInteger den = Denominator;
                if (num.IsZero)
                {
                    return Zero;
                }
                BigInteger divisor = BigInteger.GreatestCommonDivisor(num, den);
                if (den.Sign < 0)
                {
                    divisor = -divisor;
                }
                return new Rational(num / divisor, den / divisor);
            }
        }

        private BigInteger Denominator
        {
            get { return denominator.IsZero ? BigInteger.One : denominator; }
        }

        /// <summary>
        /// Reads "p/q" or "p" (surrounding spaces allowed); throws FormatException otherwise.
        /// </summary>
        public static Rational Parse(string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            string[] parts = text.Trim().Split('/');
            if (parts.Length > 2)
            {
                throw new FormatException("Not a rational number: " + text);
            }
            BigInteger num = BigInteger.Parse(parts[0].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            BigInteger den = parts.Length == 2
                ? BigInteger.Parse(parts[1].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture)
                : BigInteger.One;
            return new Rational(num, den);
        }

        public static Rational operator +(Rational left, Rational right)
        {
            BigInteger leftDen = left.Denominator;
            BigInteger rightDen = right.Denominator;
            if (leftDen == rightDen)
            {
                return new Rational(left.numerator + right.numerator, leftDen).CanonicalForm;
            }
            return new Rational(left.numerator * rightDen + right.numerator * leftDen, leftDen * rightDen).CanonicalForm;
        }

        public static explicit operator double(Rational value)
        {
            Rational canonical = value.CanonicalForm;
            return (double)canonical.numerator / (double)canonical.denominator;
        }

        public override string ToString()
        {
            BigInteger den = Denominator;
            if (den.IsOne)
            {
                return numerator.ToString(CultureInfo.InvariantCulture);
            }
            return numerator.ToString(CultureInfo.InvariantCulture) + "/" + den.ToString(CultureInfo.InvariantCulture);
        }
    }
}
