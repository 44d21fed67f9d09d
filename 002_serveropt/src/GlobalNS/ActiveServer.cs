namespace GlobalNS
{
  /// <summary>
  /// Selects which stored server ActivateServer makes current.
  /// </summary>
  internal enum ActiveServer { Server1, Server2 }
}
