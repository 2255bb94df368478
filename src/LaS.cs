/*
 * Plain data shapes that LitJson fills from JSON: a list of jobs and a list of studies, with every
 * value kept as a string.
 */
using System.Collections.Generic;
// JS 数据：外出工作和学习
public class LaS
{
    public List<Lights> Jobs;
    public List<Studys> Study;
}
public class Lights
{
    public string Name;
    public string Power;
    public string Money;
    public string Light;
}
public class Studys
{
    public string Name;
    public string Power;
    public string Money;
    public string Speed;
    public string En;
    public string RO;
    public string St;
    public string Pe;
}
