/*
 * Sends every user ID from the command line in one lookup and prints each returned user's name,
 * mail address and counters. It then asks RealmManager for the realm count and for realm "1" of
 * "LOCAL".
 */
using System;
using AuthenticationAgent;
using UserInformation;

/// <summary>
/// Example: prints the users whose IDs are given, then the realm count and one realm.
/// UserInformationExample USER-ID [USER-ID ...]
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        UserInformationStub.GetUserInformation request = new UserInformationStub.GetUserInformation();
        // All command-line IDs go into this single request.
        request.Items = args;
        try
        {
            foreach (UserInformation.UserInformation user in new UserInformationManager().getUserInformation(new GetUserInformation(request)))
            {
                UserInformationStub.UserInformation typed = user.TypedUserInformation;
                Console.WriteLine("User " + typed.Item + ": " + typed.UserNameForPoolService + " <" + typed.MailAddress + ">");
                // Each counter is printed as its current value against its limit, in the unit type
                // of the user's authorized right.
                foreach (UserInformationStub.Counter counter in typed.AuthorizedRight.Counter)
                {
                    Console.WriteLine("  " + counter.Name + " (" + counter.Service.type + ", " + counter.Service.colormode + "): "
                        + counter.Current + " of " + counter.Limit + " " + typed.AuthorizedRight.UnitType.type);
                }
            }
        }
        catch (UserInformation.UserNotFoundException e)
        {
            // An unknown user ends the run with exit code 1, so the realm lines are not printed.
            Console.WriteLine(e.Message);
            return 1;
        }

        RealmManager realms = new RealmManager();
        Console.WriteLine("Realms: " + realms.getCount());
        Console.WriteLine("Realm 1: " + realms.getObject("LOCAL", "1").OuterXml);
        return 0;
    }
}
