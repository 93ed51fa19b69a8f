/*
 * Builds one toggle row for each draw time still to come today and shows the sorted chosen times
 * in one or two labels. On every enable the old rows are destroyed and rebuilt, starting at
 * firstDraw and stepping by drawMinutes. Times already past are skipped and the rows stop at
 * 21:45. Each toggle change goes through selectTime, which updates selectedTimes and then the
 * labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class cardGameAdvance : MonoBehaviour
{
    public List<string> selectedTimes = new List<string>();
    public TextMeshProUGUI selectNums, outSelectNums;
    public GameObject timePref;
    public Transform timeParent;
    public string firstDraw = "00:00";
    public double drawMinutes = 15;
    void OnEnable()
    {
        foreach (Transform child in timeParent)
        {
            Destroy(child.gameObject);
        }
        DateTime draw = DateTime.Today.Add(TimeSpan.Parse(firstDraw));
        DateTime cutOff = DateTime.Today.Add(TimeSpan.Parse("21:45"));
        // Skips forward to the first draw strictly after now. With firstDraw 00:00, 15-minute
        // steps and the time 10:07, the first row is 10:15. After 21:45 no rows are built.
        while (draw <= DateTime.Now)
        {
            draw = draw.AddMinutes(drawMinutes);
        }
        for (; draw <= cutOff; draw = draw.AddMinutes(drawMinutes))
        {
            timeToggleClass row = Instantiate(timePref, timeParent).GetComponent<timeToggleClass>();
            row.times = draw.ToString("HH:mm");
            row.time.text = row.times;
            row.gameObject.name = row.times;
            // selectedTimes survives a re-enable, so the rows for times still chosen come back
            // switched on. isOn is set before the listener is added, so building the rows doesn't
            // call selectTime.
            row.thisToggle.isOn = selectedTimes.Contains(row.times);
            row.thisToggle.onValueChanged.AddListener(delegate { selectTime(row); });
        }
    }
    public void selectTime(timeToggleClass row)
    {
        // Removing first and re-adding only when the toggle is on keeps each time in the list at
        // most once. Sorting the "HH:mm" strings orders them by time.
        selectedTimes.Remove(row.times);
        if (row.thisToggle.isOn)
        {
            selectedTimes.Add(row.times);
            selectedTimes.Sort();
        }
        showTimes();
    }
    public void clearAll()
    {
        selectedTimes.Clear();
        foreach (Transform child in timeParent)
        {
            // Each toggle turned off fires selectTime. The list is already empty, so those calls
            // only redraw the labels.
            child.GetComponent<timeToggleClass>().thisToggle.isOn = false;
        }
        showTimes();
    }
    void showTimes()
    {
        selectNums.text = string.Join(", ", selectedTimes);
        // The second label is optional and is only filled when it is assigned.
        if (outSelectNums)
        {
            outSelectNums.text = selectNums.text;
        }
    }
}
