/// <summary>
/// Holds one staff member's profile as plain public string fields, dates and job duration included,
/// with no conversion or checks.
/// </summary>
public class srdata
{
    public string staffname;
    public string desig;
    public string joindate;
    public string jobduration;
    public string bloodgroup;
    public string fathername;
    public string mothername;
    public string mobileno;
    public string emergencycontactname;
    public string emergencycontactno;
    public string NID;
    public string prsntaddrs;
    public string permanentaddrs;
    public string homedistrict;
    public string hometown;
    public string lastpostingdate;
}
