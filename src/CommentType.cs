/// <summary>
/// Lists eleven named options; default numbering gives none the value 10.
/// </summary>
public enum CommentType
{
  oppo,
  xiaomi,
  lenovo,
  m4399,
  baidu,
  vivo,
  qihoo360,
  jiuyou,
  haoyou,
  zhongxing,
  none,
}
