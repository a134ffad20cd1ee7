/*
 * Declares an empty public class with no members.
 */
using System;

namespace BELNEZA.OfficeOper
{
    public class Environment
    {
    }
}
