/*
 * Runs a fixed set of UILabel rows as a message log, with labels[0] holding the oldest line. A new
 * message goes to the first row after the last filled one, or always to the last row when
 * startAtLast is set. If the last row is full, every row first shifts one index toward 0, dropping
 * labels[0]. Each row keeps an expiry time, and FixedUpdate clears expired rows when fadeOut is
 * on. Start must run before AddMessage, since it allocates the timing arrays.
 */
using UnityEngine;

public class TextLines : MonoBehaviour
{
  public float fadeOutSeconds = 5f;
  public bool startAtLast;
  public bool fadeOut; 
  public UILabel[] labels;
  private float[] timeToUpdatelabels;
  private float[] defaultYPoslabels;
  private int tempIndex;
  private int targetIndex;

  private float nextUpdateTime = 0f;
  private Vector3 tempDefaultPosition = new Vector3(0f,0f,0f);

  private void Start(){
    timeToUpdatelabels = new float[labels.Length];
    defaultYPoslabels  = new float[labels.Length];
    for(int i=0;i<defaultYPoslabels.Length;i++){
      defaultYPoslabels[i]=labels[i].transform.position.y;
      labels[i].text = string.Empty;
    }
  }

  public void AddMessage(string passedText){
    if(startAtLast==true){
      if(labels[labels.Length-1].text!=string.Empty)
        MoveAllRowsDownInstantly();
      AddMessageAtLastPosition(passedText);
    }
    else{
      if(labels[labels.Length-1].text!=string.Empty)
        MoveAllRowsDownInstantly();
      AddMessageForward(passedText);
    } 
  }
  
  public void AddMessageForward(string passedText){
    targetIndex=0;
    // The result is the index after the last filled row, capped at the last index: rows "a", "",
    // "b", "" give 3, so gaps are not reused.
    for(int i=0;i<labels.Length;i++){//Get first Empty Spot
      if(labels[i].text!=string.Empty)
        targetIndex=i+1;
      if(targetIndex>labels.Length-1)
        targetIndex=labels.Length-1;
    }

    labels[targetIndex].text = passedText;  
    timeToUpdatelabels[targetIndex]=Time.time+fadeOutSeconds;
  }

  /// <summary>
  /// Each row's text and expiry move to the previous index, so labels[0]'s text is lost and the
  /// last row ends empty.
  /// </summary>
  public void MoveAllRowsDownInstantly(){
    for(int i=0;i<labels.Length;i++){
      if(i-1>=0){
        labels[i-1].text = labels[i].text;
        timeToUpdatelabels[i-1]=timeToUpdatelabels[i];
        labels[i].text = string.Empty;
      }
    }
  }


  public void AddMessageAtLastPosition(string passedText)
  { 
    labels[labels.Length-1].text = passedText;  
    timeToUpdatelabels[labels.Length-1]=Time.time+fadeOutSeconds;
  }

  void FixedUpdate () {
    // The scan runs every fadeOutSeconds + 1 seconds, so with 5 seconds a line can stay up to
    // about 11 seconds instead of 5.
    if(fadeOut==true && Time.time > nextUpdateTime){
      for(int i=0;i<timeToUpdatelabels.Length;i++){

        if(Time.time > timeToUpdatelabels[i] && labels[i].text!=string.Empty)
        {
          labels[i].text=string.Empty;
        }
      }

      nextUpdateTime = Time.time+fadeOutSeconds+1f;
    }
  }

}
