/*
 * Declares an attribute whose constructor takes one string and keeps nothing.
 */
using System;
using System.Security.Cryptography;

namespace Singletons
{
    public class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        { }
    }
}
