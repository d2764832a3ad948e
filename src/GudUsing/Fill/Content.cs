/*
 * Maps named values onto the fields of a sheet template and drives a Filler to write them, growing
 * rows and columns where the data is longer than the template. Add keeps three parallel lists
 * (names, values, per-item counts), and fillCell runs the pipeline in a fixed order. Values are
 * copied into matching template fields, fields that reference other fields are resolved, and
 * auto-wrap text is split into lines. Fields are then sorted into blocks and groups, and rows or
 * columns are inserted per group. Finally each field fills and merges its cells. Each stage reads
 * the field state left by the one before, so the order inside fillCell must be kept.
 */
using System;
using MrraJ0V3w4e;
using System.Web;
using System.Collections;
using System.Collections.Generic;

namespace GudUsing.Fill{
	public class Content : FillBase {
		/// <summary>
		/// _fields, _values and _values_rrs are index-aligned: Add appends exactly once to each and
		/// Clear empties all three, so entry i of each describes the same field.
		/// </summary>
		private	List<String>	  _fields = new List<String> ();
		private	List<JsObject<String>>			  _values = new List<JsObject<String>> ();
		private	List<JsObject<int>>	_values_rrs = new List<JsObject<int>> () ;
		/// <summary>
		/// When true, formatTags puts every field among the singles and ignores blocks.
		/// </summary>
		private	bool						_bignameHasBlock=false;
		
		public	Content(){
		}

		// 加入字段内容
		// @field: 要加入的字段名
		// value: 要加入的值. 如果是列表则逐项加入(null项为空字符串), 否则加入其字符串
		public void Add(String field,Object value){
			this.Add(field,value,null);
		}
		/// <summary>
		/// Builds the value list: null gives an empty list, an IList gives one string per item with
		/// null items as "", and anything else gives a single string. For example, Add("x", new
		/// object[]{"a", null, 3}) stores ["a","","3"] with counts [1,1,1]. A caller-supplied rrs
		/// list is taken as given, with no length check against the values.
		/// </summary>
		public void Add(String field,Object value,List<int> rrs){
			JsObject<String> tValue = JsObject<string>.Array();
			JsObject<int> tValueRRS;
			if(value!=null){
				if(value is IList){
					foreach(Object o in value as IList){
						tValue.push(o==null?"":o.ToString());
					}
				}else{
					tValue.push(value.ToString());
				}
			}
			this._values.Add(tValue);
			this._fields.Add(field);
			if(rrs==null){
				tValueRRS = JsObject<int>.Array();
				for(int i=0;i<tValue.length;i++)
					tValueRRS.push(1);
			}else{
				tValueRRS = JsObject<int>.ArrayT(rrs.ToArray());
			}
			this._values_rrs.Add(tValueRRS);
		}
		
		public void Clear() {
			this._fields.Clear ();
			this._values.Clear ();
			this._values_rrs.Clear ();
		}
		
		// 处理form/gud中的项目
		// 把内容数据对应到合适的位置
		private void FormatFields(Template template) {
			int i=0;
			while(i<this._fields.Count){
				int idx = template.getFieldIndex(this._fields[i]);
					if(idx<0){	// 在template中没有找到
						i++;continue;
					}
					Field field = template.field(idx);
					field._value = this.FT_ArrayClone<String>(this._values[i]);
					field._rrs = this._values_rrs[i];
					// A first item that is itself an array marks the field as a range; _vLength is
					// that item's length and later drives column insertion in _fmtRepeatRows.
					if(field._value.length>0 && field._value.At(0).IsArray()){	// 处理range
						field._isMore = true;
						field._vLength = field._value.At(0).length;
					}
				i++;
			}
		}

		//---------------------------------------
		// Check pagebreak in order to add new sheet
		//---------------------------------------
		private void PreparePage(Template template,Filler fillobj,int s) {
			for(int i=0;i<template.getFieldCount();i++) {
				Field field=template.field(i);
				if( field._type==NativeLoader.DecodeBase64Unicode("UABBAEcARQA=") ) {
					//insert row enough to hold other tables.
					if(field._value.length==0) continue;
					Rect rect=field._rects[0];
					int m=rect.r1-rect.r0+1;	//原来一页的高度
					int n=rect.c1-rect.c0+1;	//原来一页的宽度
					bool isHorizon = field.isH();
					int h=0;
					int currow = rect.r1+1;
					int w=0;
					int curcol = rect.c1 + 1;
					for(int j=0;j<field._value.length;j++) {
	                    int idx = fillobj.getSheetIndex(field._value[j]);
						int sheetrow = fillobj.getRows(idx)-1;
						int sheetcols = fillobj.getCols(idx)-1;
						if(isHorizon){
							if(h<sheetrow){
								h = sheetrow;
							}
							w += sheetcols;
						}else{
							h += sheetrow;
							if(w<sheetcols){
								w = sheetcols;
							}
						}
							
					}
					if(h>m){
						h -= m;
					}else{
						h=0;
					}
					if(h>0){
						fillobj.insertRow(currow, h, s);
						// New rows take the height of the rectangle's first row, set once every rm
						// rows.
						int height = fillobj.getRowHeight(rect.r0, s);
						for (int x = currow; x < currow + h; x += rect.rm) 
				            fillobj.setRowHeight(height, x, s);
						FT_NotifyInsertRow(fillobj,template,currow, h, new JsObject<Field>(field),s, 0,true,null);
					}
					if(w>n){
						w -= n;
					}else{
						w=0;
					}
					if(w>0){
						fillobj.insertCol(curcol, w, s);
						int width = fillobj.getColWidth(rect.c0, s);
						for (int x = curcol; x < curcol + w; x += rect.cm) 
				            fillobj.setColWidth(width, x, s);
						FT_NotifyInsertCol(fillobj,template,curcol, w, new JsObject<Field>(field),s, 0,true,null);
					}
				}
			}
		}
		//-------------------------------------------
		// 处理引用其他字段的项目: 复制内容, 合并区域, 排名
		//-------------------------------------------
		private void ResolveFieldTypes(Template template,Filler fillobj,int s) {
			for(int i=0;i<template.getFieldCount();i++) {
				Field field=template.field(i);
				if( field._type==NativeLoader.DecodeBase64Unicode("UwBBAE0ARQA=") ) {
					int idx = template.getFieldIndex(field._style[0]) ;
					if( idx<0 ) continue;
						
					Field stylef = template.field(idx);
					field._type=stylef._type;
					if( stylef._value==null ) {//没有给出确定的数据内容
						continue;
					}
					field._value = this.FT_ArrayClone<String>(stylef._value);
						field._rrs = stylef._rrs ;
					field._style=stylef._style;
				} else if( field._type==NativeLoader.DecodeBase64Unicode("SgBPAEkATgA=") ) {
					Field stylef=field;
					do {
						int idx = template.getFieldIndex(stylef._style[0]);
						if( idx<0 ) {
							stylef=null;
							break;
						}
						stylef = template.field(idx);
					} while( stylef._rects.length==0 );
					if( stylef==null ) continue;
					stylef._isJoint=true;
					for(int x=0;x<field._rects.length;x++) {
						Rect r = field._rects[x];
						stylef._rects.push( r);
						for(int c=r.c0;c<=r.c1;c+=r.cm) {
							for(int row=r.r0;row<=r.r1;row+=r.rm)
								fillobj.setCellString(c,row,s,"");
						}
					}
					field._rects=JsObject<Rect>.Array();
				} else if( field._type==NativeLoader.DecodeBase64Unicode("SQBOAEQARQBYAEIAWQA=") ) {
					int idx = template.getFieldIndex(field._style[0]);
					if( idx<0 ) continue;
					Field stylef=template.field(idx);
					field._type=NativeLoader.DecodeBase64Unicode("TgBVAE0AUwBUAFIA");
					if( stylef._value==null ) {
						continue;
					}
					field._value = JsObject<String>.Array();
					for(int v_i=0;v_i<stylef._value.length;v_i++){
						if(stylef._value[v_i]==""){
							field._value.push(new JsObject<String>(""));
							continue;
						}
						int rank=0;
						for(int vrank_i=0;vrank_i<stylef._value.length;vrank_i++){
							if(stylef._value[vrank_i]=="")continue;
							if(double.Parse(stylef._value[vrank_i])>double.Parse(stylef._value[v_i]))rank++;
						}
						field._value.push(new JsObject<String>((rank+1).ToString()));
					}
					field._rrs = stylef._rrs ;
					field._style=stylef._style;
				}
			}
		}
		/// <summary>
		/// Recurses through nested arrays so the result mirrors the input's shape. An empty string
		/// stays a single empty line; other text is split by the filler into lines that fit width.
		/// </summary>
		private JsObject<String> _splitLines(Filler fillobj,int c,int r,int s,JsObject<String> text,int width){
			JsObject<String> result = JsObject<String>.Array();
			if(text.IsArray()){
				for(int i=0;i<text.length;i++){
					result.push(this._splitLines(fillobj,c,r,s,text.At(i),width));
				}
			}else{
				if(text.Value=="")
					result.push(new JsObject<String>(""));
				else
					fillobj.splitLines(result,c,r,s,width,text.Value,-1) ;
			}
			return result;
		}
		/// <summary>
		/// Sums the widths of the first cm columns from c0, then converts the total with the
		/// filler's changeWidth. With ExcelFiller every column width is 0, so this returns 0.
		/// </summary>
		private int _countWidthOfRect(Rect rect,Filler fillobj,int s){
			int width=0;
			for(int i=0;i<rect.cm;i++)width+=fillobj.getColWidth(rect.c0+i,s);
			width = fillobj.changeWidth(width);
			return width;
		}
		/// <summary>
		/// Only auto-wrap fields with values are rewritten. The caller passes a scratch cell (c,
		/// r), which is given the rectangle's top-left format before measuring so splitting uses
		/// that cell's font and size.
		/// </summary>
		private void _fmtValueBreakLines(Field field,Filler fillobj,int c,int r,int s){
			if(field._value==null)field._value=JsObject<String>.Array();
			JsObject<String> text = field._value;	
			field.getRealArray(text) ;
			if(!field.isAutoCr() || text.length==0)
				return ;
			JsObject<String> newValue=JsObject<String>.Array();
			// For a joint field, each value flows across the rectangles in order. Each rectangle
			// takes up to its getFillItems lines and passes the remaining text on, and the last
			// one takes the rest (-1). All of one value's lines go into one row entry.
			if(field._isJoint){
				// do 跨列v group,使行高相同
				for(int i=0;i<text.length;i++){
					String tmpText = text[i];
					JsObject<String> oneRowValue = JsObject<String>.Array();
					for(int j=0;j<field._rects.length;j++){
						Rect myrect = field._rects[j];
					    Object format = fillobj.getCellFormat(myrect.c0,myrect.r0,s);
					    fillobj.setCellFormat(c,r,s,format);
						int width = _countWidthOfRect(myrect,fillobj,s);
						tmpText = fillobj.splitLines(oneRowValue,c,r,s,width,tmpText,j==field._rects.length-1?-1:myrect.getFillItems()) ;
					}
					newValue.push(oneRowValue);
				}
			}else{
				Rect myrect = field._rects[0];
				Object format = fillobj.getCellFormat(myrect.c0,myrect.r0,s);
			    fillobj.setCellFormat(c,r,s,format);
				int width = _countWidthOfRect(myrect,fillobj,s);
				for(int i=0;i<text.length;i++){
					newValue.push(this._splitLines(fillobj,c,r,s,text.At(i),width));
				}
			}
			field._value=newValue;
		}

		// 按group把字段归类
		private void _addToGroup(Field field,JsObject<Field> groups,JsObject<String> names){
			if(field._group==""){
				groups.push(JsObject<Field>.ArrayT(new Field[]{field}));
				names.push("");
			}else{
				int idx = names.IndexOf(field._group);
				if(idx<0){
					names.push(field._group);
					groups.push(JsObject<Field>.Array());
					idx = groups.length-1;
				}
				groups.At(idx).push(field);
			}
		}
		// 按block和group整理字段
		private void formatTags(Template template,JsObject<Field> blocks,JsObject<Field> singles){
			JsObject<String> blockNames = JsObject<String>.Array();
			JsObject<String> singleNames = JsObject<String>.Array();
			JsObject<String> blockGroupNames = JsObject<String>.Array();
			for(int i=0;i<template.getFieldCount();i++){
				Field field = template.field(i);
				if(field._block=="" || _bignameHasBlock){
					_addToGroup(field,singles,singleNames);
				}else{
					bool isMain = field._pblock=="";
					int which = isMain?0:1;
					String name = isMain?field._block:field._pblock;
					int idx = blockNames.IndexOf(name);
					if(idx<0){
						blocks.push(JsObject<Field>.Array(JsObject<Field>.Array(),JsObject<Field>.Array()));
						blockGroupNames.push(JsObject<String>.Array(JsObject<String>.Array(),JsObject<String>.Array()));
						blockNames.push(name);
						idx = blockNames.length-1;
					}
					_addToGroup(field,blocks.At(idx).At(which),blockGroupNames.At(idx).At(which));
				}
			}
		}
		// 使同一group中各字段的values长度一致
		private void _alignValues(JsObject<Field> fields){
			if(fields.length<=1)return;
			int maxLength=0;
			for(int i=0;i<fields.length;i++)maxLength=Math.Max(maxLength,fields[i]._value.length);
			for(int i=0;i<fields.length;i++){
				this.FT_ArrayResizeToArray<String>(fields[i]._value,maxLength);
				Field field = fields[i];
				if(field._type==NativeLoader.DecodeBase64Unicode("SQBOAEQARQBYAA==")){
					for(int j=0;j<maxLength;j++){
						field._value.Set(j,new JsObject<String>((j+1).ToString()));
					}
				}
			}
			for(int j=0;j<maxLength;j++){
				int maxItems=0;
				for(int i=0;i<fields.length;i++)maxItems=Math.Max(maxItems,fields[i]._value.At(j).length);
				for(int i=0;i<fields.length;i++){
					this.FT_ArrayResize<String>(fields[i]._value.At(j),maxItems,fields[i]._formatNULL);
				}
			}
		}

		/// <summary>
		/// Runs only if some field in the group is incremental, and inserts rows below the chosen
		/// rectangle (which_match -1 means the last one). For a range field the extra rows are
		/// values minus rows available. Example: 10 values, rect rows 5..7, rm=1 gives
		/// 10-1-2+1-1=7.
		/// </summary>
		private void _fmtVGroup(JsObject<Field> arr_fields,Filler fillobj,Template template,
					   int s,int which_match){
			
			bool is_join = false;
			for(int i=0;i<arr_fields.length;i++){
				if(arr_fields[i].isInc()){is_join=true;break;}
			}
			if(!is_join)return;
			Field field = arr_fields[0];
			int my_which_match = which_match>=0&&which_match<field._rects.length?which_match:field._rects.length-1;
			int addnline = field.getExtraItemCount(which_match);	// line to add
			if(field._isMore){
				Rect myrect = field._rects[my_which_match];
				addnline = field._value.length-1-(myrect.r1-myrect.r0)+myrect.rm - 1;
			}
			if(addnline<=0)return ;
			
			//插入足够的行
			int addnlineTotal=0;
			int height=0;
			if(field.isVGroup()){
				Rect myrect = field._rects[my_which_match];
				int tr0 = myrect.r0,tr1 = myrect.r1;
				for(int i=0;i<arr_fields.length;i++){
					if(arr_fields[i]._rects[my_which_match].r1>tr1)tr1=arr_fields[i]._rects[my_which_match].r1;
					if(arr_fields[i]._rects[my_which_match].r0<tr0)tr0=arr_fields[i]._rects[my_which_match].r0;
				}
				addnlineTotal=addnline;
				// A rectangle spanning several columns holds that many items per row, so the extra
				// lines are divided by the column count, rounding up. Example: 7 extra lines over
				// 3 columns gives 3 rows.
				if(myrect.c1!=myrect.c0){
					addnlineTotal = addnline/(myrect.c1-myrect.c0+1);
					if(addnlineTotal*(myrect.c1-myrect.c0+1)!=addnline)
						addnlineTotal++;
				}
				tr1++;
				// Rows for the group's fields interleave, so field g's j-th new row is
				// tr1+j*count+g and takes field g's first-row height.
				fillobj.insertRow(tr1,  addnlineTotal*arr_fields.length, s);
				for(int g=0;g<arr_fields.length;g++){
					height = fillobj.getRowHeight(arr_fields[g]._rects[my_which_match].r0 , s);
					for(int j=0;j<addnlineTotal;j++){
						fillobj.setRowHeight(height, tr1+j*arr_fields.length+g, s);
					}
				}
				// Copies the columns left of the field from the original band into each new band
				// so their contents and styles repeat beside the inserted rows.
				if(myrect.c0 > 1) {			//多个字段的偏移
					for(int j=0;j<addnlineTotal;j++) {
						fillobj.copy(s,1, tr0, myrect.c0-1, tr1-1, 1 ,tr1+j*arr_fields.length) ;
					}
				}
				height = fillobj.getRowHeight(myrect.r0 , s);
				for (int i = tr1; i < tr1 + addnlineTotal; i += myrect.rm) {
				    fillobj.setRowHeight(height, i, s);
				    fillobj.addFormula(s,myrect.r1,i);
				}
				FT_NotifyInsertRow(fillobj,template,
	                          tr1, addnlineTotal*arr_fields.length, 
	                          arr_fields, s, field.isInsertByWhole()?0:my_which_match, 
	                          true,null);
			}else{	//u group or no group
				// When inserting by whole, the line count is shared across every rectangle (or the
				// matched rectangle's columns), rounding up. It is then multiplied by rm because
				// each item occupies rm rows.
				int insert_groups = 1;
				if(field.isInsertByWhole()){
					if(which_match<0)insert_groups=field._rects.length;
					else{
						Rect rect = field._rects[which_match];
						insert_groups = rect.c1-rect.c0+1;
					}
				}
				addnlineTotal = addnline;
				if(insert_groups>1){
					addnlineTotal = addnline/insert_groups;
					if(addnlineTotal*insert_groups<addnline){addnlineTotal++;}
				}
				addnlineTotal*=(which_match<0?field.getLastRect():field._rects[which_match]).rm ;
				Rect myrect = field._rects[my_which_match];
				int tr1 = myrect.r1 + 1;
				fillobj.insertRow(tr1, addnlineTotal, s);
				height = fillobj.getRowHeight(myrect.r0 , s);
				for (int i = tr1; i < tr1 + addnlineTotal; i += myrect.rm) {
				    fillobj.setRowHeight(height, i, s);
				    fillobj.addFormula(s,myrect.r1,i);
				}
				FT_NotifyInsertRow(fillobj,template,tr1, addnlineTotal, 
	                          arr_fields, s, my_which_match,
	                          true,null);
			}
		}// end fmtvg
		/// <summary>
		/// Column counterpart of _fmtVGroup for vertically incremental groups. Extra items are
		/// divided over the rectangles when inserting by whole, rounding up, then multiplied by cm.
		/// Columns are inserted right of the matched rectangle with its first column's width.
		/// </summary>
		private void _fmtUGroup(JsObject<Field> arr_fields,Filler fillobj,Template template,
				   int s,int which_match){
			bool is_join = false;
			for(int i=0;i<arr_fields.length;i++){
				if(arr_fields[i].isVInc()){is_join=true;break;}
			}
			if(!is_join)return;
			Field field = arr_fields[0];
			int addnline = field.getExtraItemCount(which_match);	// line to add
			if(addnline<=0)return ;
			int my_which_match = which_match>=0&&which_match<field._rects.length?which_match:field._rects.length-1;
			int insert_groups = 1;
			if(field.isInsertByWhole())insert_groups=field._rects.length;
			int addnlineTotal = addnline;
			if(insert_groups>1){
				addnlineTotal = addnline/insert_groups;
				if(addnlineTotal*insert_groups<addnline)addnlineTotal++;
			}
			addnlineTotal*=(which_match<0?field.getLastRect():field._rects[which_match]).cm ;
			Rect myrect = field._rects[my_which_match];
			int tc1 = myrect.c1 + 1;
			fillobj.insertCol(tc1, addnlineTotal, s);
			int width = fillobj.getColWidth(myrect.c0 , s);
			for (int i = tc1; i < tc1 + addnlineTotal; i += myrect.cm) 
				fillobj.setColWidth(width, i, s);

			FT_NotifyInsertCol(fillobj,template,tc1,addnlineTotal, 
	                          arr_fields, s, field.isInsertByWhole()?0:my_which_match, 
	                          true,null);

		}
		/// <summary>
		/// For range fields only, inserts the columns that _vLength needs beyond those available.
		/// With cm==1 the available count is the rectangle's width (at least 1); otherwise it is cm
		/// minus that width. Example: _vLength 5, columns 2..3, cm=1 gives 3 columns inserted at 4.
		/// </summary>
		private void _fmtRepeatRows(Field field,Filler fillobj,Template template,
				   int s,int which_match){
			int my_which_match = which_match>=0&&which_match<field._rects.length?which_match:field._rects.length-1;
			if(field._value.length==0)return ;
			if(field._isMore){
				Rect myrect = field._rects[my_which_match];
				int addnline 
					= field._vLength-(myrect.cm==1?myrect.c1-myrect.c0<=0?1:myrect.c1-myrect.c0+1:myrect.cm-(myrect.c1-myrect.c0<=0?1:(myrect.c1-myrect.c0+1)));
				if(addnline<=0)return ;
				int tc1 = myrect.c1 + 1;
				fillobj.insertCol(tc1, addnline, s);
				int width = fillobj.getColWidth(myrect.c0 , s);
				for (int i = tc1; i < tc1 + addnline; i += myrect.cm) 
					fillobj.setColWidth(width, i, s);
			}
		}

		/// <summary>
		/// For each group: align values, then grow rows, then columns, then range columns, always
		/// against the last rectangle (-1).
		/// </summary>
		private void _fmtValues(JsObject<Field> array_field,Filler fillobj,Template template,int sheet){
			for(int i=0;i<array_field.length;i++){
				JsObject<Field> arr_fields = array_field.At(i);
				// 对齐各字段的values
				_alignValues(arr_fields);	
				// 填满空格
				this._fmtVGroup(arr_fields,fillobj,template,sheet,-1);
				this._fmtUGroup(arr_fields,fillobj,template,sheet,-1);
				this._fmtRepeatRows(arr_fields[0],fillobj,template,sheet,-1);
			}
		}
		// 计算有多少个组
		private int _howManyGroups(JsObject<Field> field){
			int count;
			for(int i=0;i<field.length;i++){
				for(int j=0;j<field.At(i).length;j++){
					count = field.At(i)[j]._rrs.length;
					if(count!=0)return count;
				}
			}
			return 0;
		}
		/// <summary>
		/// When a block has more than one group, the block's row band is repeated once per extra
		/// group and each copy is filled separately. Example: band rows 4..6 (nH=3) with 3 groups
		/// inserts 6 rows at 7 and copies the band to rows 7 and 10.
		/// </summary>
		private void _multiSeries(JsObject<Field> field0,JsObject<Field> field1,
				  Filler fillobj,Template template,
				  int s,int sc1){
			for(int i=0;i<field0.length;i++){
				_alignValues(field0.At(i));
			}
			for(int j=0;j<field1.length;j++){
				_alignValues(field1.At(j));
			}
			int how_much = _howManyGroups(field0);
			if(how_much==0)how_much=_howManyGroups(field1);
			if(how_much<=1) {
				this._fmtValues(field0,fillobj,template,s);
				this._fmtValues(field1,fillobj,template,s);
			} else {
				int r0=0,r1=0;
				C_Border rect0=new C_Border();
				C_Border rect1=new C_Border();
				FT_GetBorderRow(field0,rect0);
				FT_GetBorderRow(field1,rect1);
				rect0.mergeBorder(rect1.Upper,rect1.Lower);
				r0=rect0.Lower;
				r1=rect0.Upper;
				int nH = r1-r0+1;
				int nAdd = nH*(how_much-1);
				fillobj.insertRow(r1+1,nAdd,s);
				FT_NotifyInsertRow(fillobj,template,r1+1, nAdd,
		                          null, s,0, 
		                          false,JsObject<Field>.Array(field0,field1));
				for(int i=0;i<how_much-1;i++){
					fillobj.copy(s,1, r0, sc1, r1, 1 ,r1+i*nH+1) ;
					// Each copy's row offset is registered on every field so the loop below can
					// address copy n as which_match n.
					FT_AppendOffset(field0, nH*(i+1));
					FT_AppendOffset(field1, nH*(i+1));
				}
				for(int int_n_groups=0;int_n_groups<how_much;int_n_groups++){
					for(int i=0;i<field0.length;i++)
						this._fmtVGroup(field0.At(i),fillobj,template,s,int_n_groups);
					for(int j=0;j<field1.length;j++)
						this._fmtVGroup(field1.At(j),fillobj,template,s,int_n_groups);
				}
			}
		}
		#region Fill Data.

		#region Parse Template to JsObject
		public Template loadTemplate(Filler fillobj) {
			Template template = new Template();
			template.load(fillobj);
			return template;
		}
		#endregion

		/// <summary>
		/// A null template is loaded from the sheet and forces defaultempty on. sc1 is taken before
		/// any insertion; it serves as the scratch column for line splitting and as the right edge
		/// when block bands are copied. Page expansion runs after singles but before blocks, and
		/// cells are filled only after all rows and columns exist.
		/// </summary>
		public Template fillCell(Filler fillobj,Template template,bool loadPage) {
			bool defaultempty=false;
			if(template==null) {
				template = this.loadTemplate(fillobj);
				defaultempty=true;
			} else {
				defaultempty = template.defaultempty;
			}
			int s = fillobj.getCurSheet();
			int sc1 = fillobj.getCols(s);
			fillobj.ready(this,template,s);
			this.FormatFields(template);

            this.ResolveFieldTypes(template,fillobj,s);
            for(int j=0;j<template.getFieldCount();j++){
                this._fmtValueBreakLines(template.field(j) , fillobj , sc1, 1, s) ;
            }
			JsObject<Field> blocks,singles;
			blocks = JsObject<Field>.Array();
			singles = JsObject<Field>.Array();

			this.formatTags(template,blocks,singles);
			_fmtValues(singles,fillobj,template,s);	//处理不在block中的group

			if(loadPage) {
				this.PreparePage(template,fillobj,s);	//处理pagebreak
			}

			for(int i=0;i<blocks.length;i++)
				_multiSeries(blocks.At(i).At(0),blocks.At(i).At(1),fillobj,template,s,sc1);
			fillobj.dealWithFields(this,template,s);

			for(int i=0;i<template.getFieldCount();i++) {
				 
				 template.field(i).fillCell(fillobj , s,defaultempty);
			}
//合并单元格
			for(int i=0;i<template.getFieldCount();i++) {
				 // Merging runs in a separate pass after every field has filled, so merges see the
				 // final cell contents.
				 template.field(i).mergeCell(fillobj , s, template);
			}	
			fillobj.calculateSheet(s);

			fillobj.finish(this,template,s);
			return template;
		} // end fillCell
		#endregion
	}//end class
}
