/*
 * Defines an attribute whose constructor accepts a string and keeps nothing.
 */
using System;

namespace A
{
    public class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
