/*
 * Looks up a user ID in fxtb_users by matching the external sync ID through a parameterized SQL
 * command, and returns 0 when no row matches.
 */
using System;
using System.Data.SqlClient;

/// <summary>
/// Summary description for AuthenticateSSO
/// </summary>
public static class AuthenticateSSO
{
    public static long AuthenticateCID(String connStr, String cID)
    {
        long userID = 0;
        string qryString = "select xuserID from fxtb_users where xMfpSyncID = @cID";

        SqlConnection conn = new SqlConnection(connStr);
        SqlCommand cmd = new SqlCommand(qryString, conn);
        // A null ID is sent as an empty string, so it matches only rows whose sync ID is empty
        // instead of failing.
        cmd.Parameters.AddWithValue("@cID", cID ?? string.Empty);

        try
        {
            conn.Open();
            System.Data.IDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
                userID = Convert.ToInt64(dr["xuserid"].ToString());
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // Closing the connection in finally releases it whether the query succeeds or throws.
            conn.Close();
        }

        return userID;
    }
}
