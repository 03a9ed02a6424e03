// Stand-in for java.security.MessageDigest (the Java class library), written for this program: only the members it calls.
using System;
using System.Security.Cryptography;

namespace java.security
{
    /// <summary>
    /// Hands hashing on to System.Security.Cryptography. Only SHA-1 is known ("SHA1" or "SHA-1").
    /// </summary>
    public class MessageDigest
    {
        private MessageDigest()
        {
        }

        public static MessageDigest getInstance(string algorithm)
        {
            string name = (algorithm ?? "").Replace("-", "").ToUpperInvariant();
            if (name != "SHA1")
            {
                throw new ArgumentException("Unknown digest algorithm: " + algorithm);
            }
            return new MessageDigest();
        }

        /// <summary>
        /// Returns the 20-byte SHA-1 hash of the input.
        /// </summary>
        public byte[] digest(byte[] input)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return sha1.ComputeHash(input);
            }
        }
    }
}
