/*
 * Declares resFinalCalculation, a class that has no members.
 */
using NORBEDOR.Properties;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resFinalCalculation
    {
    }
}
