/*
 * A plain holder whose properties only store and return their fields. One object carries the
 * student, the settings, both study tasks, the character states, the service list and the table
 * timestamps together, and any of them may be null when not set.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// What a login or a study task update returns: the student and everything kept for the session.
/// </summary>
public class LoginReturnObj
{
    private Student student;

    public Student Student
    {
        get { return student; }
        set { student = value; }
    }
    private StudentConfig studentConfig;

    public StudentConfig StudentConfig
    {
        get { return studentConfig; }
        set { studentConfig = value; }
    }
    private StudyTask studyTask;

    public StudyTask StudyTask
    {
        get { return studyTask; }
        set { studyTask = value; }
    }
    private PinyinStudyTask pinyinStudyTask;

    public PinyinStudyTask PinyinStudyTask
    {
        get { return pinyinStudyTask; }
        set { pinyinStudyTask = value; }
    }
    private CharacterAmount characterAmount;

    public CharacterAmount CharacterAmount
    {
        get { return characterAmount; }
        set { characterAmount = value; }
    }
    private List<StudentService> studentServiceList;

    public List<StudentService> StudentServiceList
    {
        get { return studentServiceList; }
        set { studentServiceList = value; }
    }
    /// <summary>
    /// Both lists are kept as given; nothing here removes duplicates or orders them.
    /// </summary>
    private List<TableTimestamp> tableTimestampList;

    public List<TableTimestamp> TableTimestampList
    {
        get { return tableTimestampList; }
        set { tableTimestampList = value; }
    }
}
