/*
 * Value type grouping a camera's connection, login, stream URL and mode settings, readable and
 * writable only within its own assembly.
 */
namespace Braroren.Domovea.Controls.Video
{
 public struct CameraSourceConfiguration
 {
  internal string IpAddress { get; set; }
  internal int Port { get; set; }
  internal bool Auth { get; set; }
  internal string Login { get; set; }
  internal string Password { get; set; }
  internal string LiveUrl { get; set; }
  internal string SnapshotUrl { get; set; }
  internal CameraStreamMode LiveMode { get; set; }
  internal int Interval { get; set; }
 }
}
