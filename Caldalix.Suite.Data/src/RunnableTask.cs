/*
 * Holds a runnable task loaded from a dictionary of column values, together with its parameters.
 * InternalInit copies the identifying strings and, when a PARAMETERS entry exists, calls
 * GetParameters to turn that XML node into a list of TaskParameter objects. setParameterValue then
 * works on that list, so Parameters must be filled first, either by InternalInit or by the
 * Parameters setter.
 */
using System;
using System.Collections;
using System.Xml;
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
  /// <summary>
  /// A task that can be run, with its list of parameters.
  /// </summary>
  public class RunnableTask : DataItem
  {
    private NullableString id;
    private NullableString name;
    private NullableString description;
    private NullableString taskProfile_and_delegateProfile_ids;
    private ICollection parameters;
            
    public RunnableTask()
    {
    }

    public NullableString Id
    {
      set { id = value;}
      get { return id;}
    }

    public NullableString Name
    {
      set { name = value;}
      get { return name;}
    }

    public NullableString Description
    {
      set {description = value;}
      get {return description;}
    }

    public ICollection Parameters
    {
      set {parameters = value;}
      get {return parameters;}
    }
    
    public NullableString TaskProfile_and_DelegateProfile_ids
    {
      set {taskProfile_and_delegateProfile_ids = value;}
      get {return taskProfile_and_delegateProfile_ids;}
    }      

    /// <summary>
    /// Each field is set only when its key is present, so a missing key leaves that field at its
    /// prior value, and a null dictionary leaves every field untouched.
    /// </summary>
    protected override void InternalInit()
    {
      if (values == null)
        return;
      if(values.Contains("ID"))
      {
        id = (string)values["ID"];
      }
      if(values.Contains("DESCRIPTION"))
      {
        description = (string)values["DESCRIPTION"];
      }
      if(values.Contains("NAME"))
      {
        name = (string)values["NAME"];
      }

      if(values.Contains("TASKPROFILE_AND_DELEGATEPROFILE_IDS"))
      {
          taskProfile_and_delegateProfile_ids = (string) values["TASKPROFILE_AND_DELEGATEPROFILE_IDS"];
      }

      if(values.Contains("PARAMETERS"))
      {
        parameters = GetParameters();
      }
    }

    //RunnableTask has a list of parameters associated with it.
    public ICollection GetParameters()
    {
      // Expects values to hold the PARAMETERS entry as an XmlNode. GetAll yields a list of
      // dictionaries, and empty ones are skipped below, so a list of three with one empty gives
      // two TaskParameter objects.
      XmlNode node = (XmlNode)values["PARAMETERS"];
      XmlTraverser xmlTraverser = new XmlTraverser();
      xmlTraverser.XDocument = node.OwnerDocument;
      IList parList = (IList)xmlTraverser.GetAll(node);
      ArrayList tasksParams = new ArrayList();
      IEnumerator enumerator = parList.GetEnumerator();

      while (enumerator.MoveNext())
      {
        IDictionary parValues = (IDictionary)enumerator.Current;
        if (parValues.Count != 0)
        {
          TaskParameter tp = new TaskParameter();
          tp.Init(parValues);
          tasksParams.Add(tp);
        }
      }

      return tasksParams;
    }

    /// <summary>
    /// This is the methods that sets the parameter of a RunnableTask.
    /// </summary>
    /// <param name="paramName">The name of the parameter</param>
    /// <param name="paramValue">the value of the parameter</param>
    public void setParameterValue (string paramName, object paramValue)
    {
        // Names are compared with ordinal, case-sensitive string equality, and the loop stops at
        // the first match. A name that matches no parameter leaves every parameter unchanged.
        foreach (TaskParameter tp in parameters)
        {
            if (tp.Name.ToString().Equals(paramName))
            {
                tp.ParValue = paramValue;
                return;
            }
        }
    }

    public override string ToString()
    {
      return description.ToString();
    }
  }
}
