using UnityEngine;

//***** Interface: IUIContainer	
public interface IUIContainer : IUIObject
{
    // handle children
	void AddChild( GameObject go );
	/// <summary>
	/// Child and subject calls are separate; pair each Add with its matching Remove.
	/// </summary>
	void RemoveChild( GameObject go );
	
	// handle any children who need some 'mediation'
	void AddSubject( GameObject go );
	void RemoveSubject( GameObject go );
} 
