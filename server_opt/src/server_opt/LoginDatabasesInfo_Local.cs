namespace server_opt
{
  /// <summary>
  /// One item of the working-database list: the server's LoginDatabasesInfo, shown by its Name.
  /// </summary>
  public class LoginDatabasesInfo_Local
  {
    private readonly server_opt.WebReference.LoginDatabasesInfo info;

    public LoginDatabasesInfo_Local(server_opt.WebReference.LoginDatabasesInfo info)
    {
      this.info = info;
    }

    public int Code { get { return info.Code; } }
    public string Path { get { return info.Path; } }

    public override string ToString()
    {
      return info.Name;
    }
  }
}
