/*
 * Defines a two-member enum that selects between Server1 and Server2.
 */
namespace GlobalNS
{
  public enum ActiveServer { Server1, Server2 }
}
