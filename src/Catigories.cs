/*
 * Holds an id string and a name string for data binding; each setter stores a value only when it
 * differs from the current one, then raises PropertyChanged with that property's name.
 */
using System;
using System.ComponentModel;

namespace ZalviVex {
  //Begin Catigories
  public class Catigories : INotifyPropertyChanged {
    //Begin Fields
    string _IdCatigories;
    string _NameCatigories;
    //End Fields

    //Begin Properties
    public string Id_Catigories {
      get { return _IdCatigories; }
      set {
        // Ordinal comparison means a change of letter case alone still counts as a change and
        // raises the event.
        if (string.Equals(_IdCatigories, value, StringComparison.Ordinal))
          return;
        _IdCatigories = value;
        OnPropertyChanged("Id_Catigories");
      }
    }

    public string Name_Catigories {
      get { return _NameCatigories; }
      set {
        if (string.Equals(_NameCatigories, value, StringComparison.Ordinal))
          return;
        _NameCatigories = value;
        OnPropertyChanged("Name_Catigories");
      }
    }
    //End Properties
    #region INotifyPropertyChanged implementation
    [field: NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    public virtual void OnPropertyChanged(string propertyName) {
      // With no subscribers the event is null, so nothing is raised.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

  }
  //End Catigories
}
