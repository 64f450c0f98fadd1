/*
 * Puts a confirmation behind a small arithmetic question. Each enable builds a new addition or
 * subtraction problem, and ToAnswer checks the typed answer. A correct answer or ToCancel sends
 * the configured method name to the target object, then shrinks and destroys this dialog. A wrong
 * answer only shows a one-second message and leaves the dialog open.
 */
using UnityEngine;

public class AnswerQuestionToConfirm : MonoBehaviour
{
    public UILabel question;
    public UIInput answer;

    int answerNum;


    int num1;
    int num2;

    Type type;

    private enum Type
    {
        add,
        minus,
        multiply,
        divide,
    }

    public GameObject target;
    public string callConfirm;
    public string callCancel;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        InitQuestion();
    }

    void InitQuestion()
    {
        // Random.Range with ints excludes the upper bound, so the answer is 0 to 98, and an answer
        // of 0 always yields a subtraction.
        answerNum = Random.Range(0, 99);
        int result = 0;
        if(answerNum != 0)
        {
            result = Random.Range(0, 2);
        }
        if(result == 1)
        {
            type = Type.add;
        }
        else
        {
            type = Type.minus;
        }
        switch (type)
        {
            case Type.add:
                // For answer 30, num2 may be 12, which gives num1 18 and the question "18+12=".
                num2 = Random.Range(0, answerNum);
                num1 = answerNum - num2;
                question.text = num1.ToString() + "+" + num2.ToString() + "=";
                break;
            case Type.minus:
                num2 = Random.Range(0, 99);
                num1 = num2 + answerNum;
                question.text = num1.ToString() + "-" + num2.ToString() + "=";
                break;
        }
    }

    public void ToAnswer()
    {

        // The typed text must equal the answer's decimal form exactly, so "07" or a trailing space
        // counts as wrong.
        if (answer.value.Equals(answerNum.ToString()))
        {
            Right();
        }
        else
        {
            Wrong();
        }
    }

    void Right()
    {
        if (target != null && callConfirm != null && !callConfirm.Equals(string.Empty))
        {
            target.SendMessage(callConfirm, SendMessageOptions.DontRequireReceiver);
        }
        Close();
    }

    void Close()
    {
        // The tween calls back to this object by name, and DestroySelf removes the dialog once it
        // has shrunk to zero.
        TweenScale anim = TweenScale.Begin(gameObject, 0.2f, Vector3.zero);
        anim.callWhenFinished = "DestroySelf";
        anim.eventReceiver = this.gameObject;
    }
    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    void Wrong()
    {
        MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
        messageCenter.ShowMessage(1f, "答案错误");
    }

    public void ToCancel()
    {
        if (target != null && callCancel != null && !callCancel.Equals(string.Empty))
        {
            target.SendMessage(callCancel, SendMessageOptions.DontRequireReceiver);
        }
        Close();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
