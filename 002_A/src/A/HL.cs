/*
 * Models the geometry of a scroll bar whose SD reports LN.A. DD splits the bounds into two arrow
 * rectangles in _parts[0] and _parts[1] with the track between them, and QD stores range, page and
 * position. Each then calls CalculateThumb, which places the thumb in _parts[2] and the page areas
 * before and after it in _parts[4] and _parts[5]. RD drags the thumb, YD converts it back into a
 * position, and ED hit-tests a point against these rectangles.
 */
using System;
using System.Windows.Forms;

namespace A {
  internal sealed class HL : ZD, IC {
    private const int MinArrowSize = 6;
    private const int MinThumbSize = 12;

    private RD[] _parts;
    private RD _bounds;
    private RD _track;
    private IH _host;
    private int _arrowWidth;
    private int _minimum;
    private int _maximum;
    private int _pageSize;
    private int _rawPage;
    private int _position;
    private bool _active;
    private bool _captured;

    public HL()
      : base() {
      _parts = new RD[7];
      _minimum = 0;
      _maximum = 100;

      // A new value set through GE takes effect at the next DD call.
      _arrowWidth = SystemInformation.HorizontalScrollBarArrowWidth;
    }

    public void QD(int minimum, int maximum, int position, int page) {
      _minimum = minimum;
      _maximum = maximum;
      _rawPage = page;
      // Example: minimum 0, maximum 99, page 150 gives range 100 and _pageSize 100; position 50 is
      // then capped at 99 − 99 = 0. A negative page becomes 0, while _rawPage keeps the unclamped
      // page for VD.
      int range = (_maximum - _minimum) + 1;
      _pageSize = Math.Min(Math.Max(0, page), range);
      _position = Math.Max(position, _minimum);
      _position = Math.Min(_position, (_maximum - (Math.Max(_pageSize - 1, 0))));
      _parts[2] = CalculateThumb();
    }

    public void RD(SD point) {
      RD thumb = _parts[2];
      int left = point.N;

      // Clamps the thumb inside the track, then rebuilds the page areas on either side of it.
      if(left < _track.IB) {
        left = _track.IB;
      }
      if((left + thumb.TB) > _track.LB) {
        left = _track.LB - thumb.TB;
      }
      _parts[2].HB = left;
      thumb.HB = left;
      _parts[4] = new RD(_track.IB, _track.KB, thumb.IB, _track.MB);
      _parts[5] = new RD(thumb.LB, _track.KB, _track.LB, _track.MB);
    }

    public MN ED(SD point) {
      if(_bounds.M(point)) {
        if(_parts[0].M(point)) {
          return MN.B;
        }
        if(_parts[1].M(point)) {
          return MN.C;
        }
        if(_parts[2].M(point)) {
          return MN.D;
        }
        if(_parts[4].M(point)) {
          return MN.E;
        }

        // Tested in the order arrows, thumb, then the area before the thumb, so any other point
        // inside _bounds, including _parts[5], returns MN.F.
        return MN.F;
      }
      return MN.A;
    }

    public bool LG {
      get {
        return _parts[2].LB == _track.LB;
      }
    }

    public bool MG {
      get {
        return _parts[2].IB == _track.IB;
      }
    }

    public LN SD {
      get {
        return LN.A;
      }
    }

    public int TD {
      get {
        return _minimum;
      }
    }

    public int UD {
      get {
        return _maximum;
      }
    }

    public int VD {
      get {
        return _rawPage;
      }
    }

    public int WD {
      get {
        return _pageSize;
      }
    }

    public int XD {
      get {
        return _position;
      }
    }

    public int YD {
      get {
        return CalculatePosition();
      }
    }

    public RD ZD {
      get {
        return _parts[0];
      }
    }

    public RD AE {
      get {
        return _parts[1];
      }
    }

    public RD BE {
      get {
        return _parts[2];
      }
    }

    public RD CE {
      get {
        return _track;
      }
    }

    public RD DE {
      get {
        return _parts[4];
      }
    }

    public RD EE {
      get {
        return _parts[5];
      }
    }

    public int GE {
      get {
        return _arrowWidth;
      }
      set {
        _arrowWidth = value;
      }
    }

    public bool HE {
      get {
        return _active;
      }
      set {
        _active = value;
      }
    }

    public bool IE {
      get {
        return _captured;
      }
      set {
        _captured = value;
      }
    }

    public IH FE {
      get {
        return _host;
      }
      set {
        _host = value;
      }
    }

    public void DD(RD bounds) {
      _bounds = bounds;
      int arrow = _arrowWidth;
      // Example: with _arrowWidth 17 and bounds.TB 20, both arrows shrink to 10 so they do not
      // overlap.
      if(bounds.TB < (arrow * 2)) {
        arrow = bounds.TB / 2;
      }
      _parts[0] = new RD(bounds.IB, bounds.KB, bounds.IB + arrow, bounds.MB);
      _parts[1] = new RD(bounds.LB - arrow, bounds.KB, bounds.LB, bounds.MB);
      _track = new RD(bounds.IB + arrow, bounds.KB, bounds.LB - arrow, bounds.MB);
      _parts[2] = CalculateThumb();
    }
    int IC.ED(SD point) {
      return (int)(this.ED(point));
    }
    public RD[] FD {
      get {
        return _parts;
      }
    }

    public RD GD {
      get {
        return _bounds;
      }
    }

    private RD CalculateThumb() {
      RD thumb = global::A.RD.K;
      if(_pageSize >= 0 && _pageSize <= _maximum && _maximum != _minimum && _track.TB > HL.MinThumbSize) {
        // Example: range 0–100, page 10, track TB 200: length is 9 × 200 / 100 = 18, which is
        // above 12; span is 90, so position 45 gives offset 182 × 45 / 90 = 91. The long casts
        // keep the products from overflowing int.
        int length = (int)(((long)(_pageSize - 1) * (long)_track.TB) / (_maximum - _minimum));
        if(length < HL.MinThumbSize) {
          length = HL.MinThumbSize;
        }
        if(length > _track.TB) {
          length = _track.TB;
        }
        int span = (_maximum - _minimum) - _pageSize;
        if(span == 0) {
          span = 1;
        }
        int offset = (int)((long)(_track.TB - length) * (long)(_position - _minimum) / span);
        // Keeps the thumb's end at or before _track.LB when the position runs past span.
        if((_track.IB + offset + length) > _track.LB) {
          offset = _track.TB - length;
        }
        thumb = new RD(_track.IB + offset, _track.KB, (_track.IB + offset + length), _track.MB);
        _parts[4] = new RD(_track.IB, _track.KB, thumb.IB, _track.MB);
        _parts[5] = new RD(thumb.LB, _track.KB, _track.LB, _track.MB);
      } else {
        // When the guard fails (equal bounds, page out of range, or track no wider than 12), the
        // thumb is RD.K and the track is split in half between the two page areas.
        _parts[4] = new RD(_track.IB, _track.KB, _track.IB + _track.TB / 2, _track.MB);
        _parts[5] = new RD(_track.IB + _track.TB / 2, _track.KB, _track.LB, _track.MB);
      }
      return thumb;
    }

    private int CalculatePosition() {
      RD thumb = _parts[2];
      int free = _track.TB - thumb.TB;
      if(free != 0) {
        // Inverse of CalculateThumb: offset 91, free 182 and 100 − 0 − 10 + 1 = 91 give 91 × 91 /
        // 182 = 45. A thumb as wide as the track returns _minimum.
        return _minimum + (int)((long)(thumb.IB - _track.IB) * (long)(_maximum - _minimum - _pageSize + 1) / free);
      }
      return _minimum;
    }
  }
}
